/*
 * Gives a revision definition an editable copy of its option and two strings. The constructor
 * takes a snapshot, the setters change only the copy, ApplyChanges pushes the copy to the source,
 * and CancelChanges reloads from it. IsEmpty applies the same three checks as
 * RevisionEffectivityFilter, but to the unapplied copy.
 */
using JalvoVan.Std.Data;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Filters.Interfaces;

namespace JalvoVan.Std.Filters
{
	public class RevisionEffectivityFilterDecorator:
		IEditableFilterDefinition, IRevisionEffectivityDefinition
	{
		private readonly IRevisionEffectivityDefinition sourceFilter;

		private string partState;
		private string partPhase;
		private RevisionEffectivityOptionsEnum options;

		#region Implementation of IRevisionEffectivityDefinition

		public RevisionEffectivityOptionsEnum Options
		{
			get => options;
			set => options = value;
		}

		public string PartPhase
		{
			get => partPhase;
			set => partPhase = value;
		}

		public string PartState
		{
			get => partState;
			set => partState = value;
		}

		#endregion
		#region Implementation of IFilterDefinition

		/// <summary>
		/// Judges the local copy, so pending edits affect the answer before ApplyChanges is called.
		/// </summary>
		public bool IsEmpty()
		{
			if (options != RevisionEffectivityOptionsEnum.NoFilter) return false;
			if (partState != null) return false;
			if (partPhase != null) return false;

			return true;
		}
		#endregion

		#region Implementation of IEditableFilterDefinition

		public void ApplyChanges()
		{
			// Writes all three values unconditionally, even those that were never edited.
			sourceFilter.Options = options;
			sourceFilter.PartState = partState;
			sourceFilter.PartPhase = partPhase;
		}

		public void CancelChanges()
		{
			InitInternalData();
		}

		#endregion

		public RevisionEffectivityFilterDecorator(IRevisionEffectivityDefinition filter)
		{
			sourceFilter = filter;
			// sourceFilter must be assigned before this call, which reads from it.
			InitInternalData();
		}

		private void InitInternalData()
		{
			options = sourceFilter.Options;
			partState = sourceFilter.PartState;
			partPhase = sourceFilter.PartPhase;
		}

	}
}
