/*
 * Builds a QueryConvertor and registers one conversion strategy for each of four filter types:
 * date, unit, revision and saved query effectivity. Each strategy shown casts the filter
 * definition and the query condition to its own interfaces and copies settings across. A
 * mismatched pair throws InvalidCastException at the cast.
 */
using System;
using JalvoVan.Std.Filters;
using JalvoVan.Std.Filters.Interfaces;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Data;

namespace JalvoVan.Std.Bom
{
	public class QueryConvertorFactory
	{
		/// <summary>
		/// Every call creates a new convertor with the same four registrations.
		/// </summary>
		public static QueryConvertor CreateQueryConvertor( IConditionTypeFactory conditionTypeFactory )
		{
			QueryConvertor queryConvertor = new QueryConvertor( conditionTypeFactory );
			queryConvertor.RegisterStrategy( typeof( DateEffectivityFilter ), new DateEffectivityConversionStrategy() );
			queryConvertor.RegisterStrategy( typeof( UnitEffectivityFilter ), new UnitEffectivityConversionStrategy() );
			queryConvertor.RegisterStrategy( typeof( RevisionEffectivityFilter ), new RevisionEffectivityConversionStrategy() );
			queryConvertor.RegisterStrategy( typeof( SavedQueryEffectivityFilter ), new SavedQueryEffectivityConversionStrategy() );

			return queryConvertor;
		}
	}

	public class RevisionEffectivityConversionStrategy : IConversionStrategy
	{
		public void UpdateQueryCondition( IFilterDefinition filterDefinition, global::JalvoVan.Std.Data.Interfaces.IQueryCondition queryCondition )
		{
			IRevisionQueryCondition revQueryCondition = (IRevisionQueryCondition)queryCondition;
			// Phase and state ids are set only when the definition supplies them, and are
			// converted with Convert.ToInt32. A null value leaves the condition's existing id as
			// it was.
			if ( ( (Filters.Interfaces.IRevisionEffectivityDefinition)filterDefinition ).PartPhase != null ) revQueryCondition.PhaseId = Convert.ToInt32( ( (Filters.Interfaces.IRevisionEffectivityDefinition)filterDefinition ).PartPhase );
			if ( ( (Filters.Interfaces.IRevisionEffectivityDefinition)filterDefinition ).PartState != null ) revQueryCondition.StateId = Convert.ToInt32( ( (Filters.Interfaces.IRevisionEffectivityDefinition)filterDefinition ).PartState );
			// All, CurrentRevision and LastReleased are copied across unchanged; any other option
			// value falls back to All.
			if ( ( (Filters.Interfaces.IRevisionEffectivityDefinition)filterDefinition ).Options == RevisionEffectivityOptionsEnum.All )
				revQueryCondition.RevisionFilter = RevisionEffectivityOptionsEnum.All;
			else if ( ( (Filters.Interfaces.IRevisionEffectivityDefinition)filterDefinition ).Options == RevisionEffectivityOptionsEnum.CurrentRevision )
				revQueryCondition.RevisionFilter = RevisionEffectivityOptionsEnum.CurrentRevision;
			else if ( ( (Filters.Interfaces.IRevisionEffectivityDefinition)filterDefinition ).Options == RevisionEffectivityOptionsEnum.LastReleased )
				revQueryCondition.RevisionFilter = RevisionEffectivityOptionsEnum.LastReleased;
			else
				revQueryCondition.RevisionFilter = RevisionEffectivityOptionsEnum.All;
		}
	}

	public class SavedQueryEffectivityConversionStrategy : IConversionStrategy
	{
		#region IConversionStrategy Members

		public void UpdateQueryCondition( IFilterDefinition filterDefinition, IQueryCondition queryCondition )
		{
			ISavedQueryEffectivityCondition condition = (ISavedQueryEffectivityCondition)queryCondition;
			ISavedQueryFilterDefinition clientFilterDefinition = (ISavedQueryFilterDefinition)filterDefinition;
			// Only the selected filter id is carried over; nothing else on the condition changes.
			condition.FilterId = clientFilterDefinition.SelectedFilterId;

		}

		#endregion


	}
}
