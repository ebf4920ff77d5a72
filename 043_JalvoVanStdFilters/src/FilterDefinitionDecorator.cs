/*
 * Maps a plain filter definition to its editable decorator. The interfaces are tested in a fixed
 * order (date, unit, revision, saved query) and the first match wins. An object that implemented
 * two of these interfaces would therefore get the decorator of the earlier one.
 */
using JalvoVan.Std.Filters.Interfaces;

namespace JalvoVan.Std.Filters
{
	public class FilterDefinitionDecorator: IFilterDefinitionDecorator
	{
		#region IFilterDefinitionDecorator Members

		public IEditableFilterDefinition DecorateFilterDefinition(IFilterDefinition filterDefinition)
		{
			if (filterDefinition is IDateEffectivityDefinition)
			{
				return new DateEffectivityFilterDecorator((IDateEffectivityDefinition) filterDefinition);
			}

			if (filterDefinition is IUnitEffectivityDefinition)
			{
				return new UnitEffectivityFilterDecorator((IUnitEffectivityDefinition) filterDefinition);
			}

			if (filterDefinition is IRevisionEffectivityDefinition)
			{
				return new RevisionEffectivityFilterDecorator((IRevisionEffectivityDefinition) filterDefinition);
			}

			if (filterDefinition is ISavedQueryFilterDefinition)
			{
				return new SavedQueryEffectivityFilterDecorator((ISavedQueryFilterDefinition) filterDefinition);
			}
			
			// Reached for any other definition type and for null input, because `is` is false on
			// null.
			return null;
		}

		#endregion
	}
}
