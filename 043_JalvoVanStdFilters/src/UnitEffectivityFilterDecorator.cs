/*
 * Gives a unit definition an editable copy of its option and its from/to strings. Edits stay local
 * until ApplyChanges writes them to the source; CancelChanges reloads them. The pattern is not
 * copied and is always read from the source, because it cannot be edited.
 */
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Filters.Interfaces;

namespace JalvoVan.Std.Filters
{
	public class UnitEffectivityFilterDecorator : IEditableFilterDefinition, IUnitEffectivityDefinition
	{
		private readonly IUnitEffectivityDefinition sourceFilter;

		#region IUnitEffectivityDefinition Members
		private UnitEffectivityOptionsEnum unitOptions;
		private string unitFrom;
	    private string unitTo;

		public UnitEffectivityFilterDecorator(IUnitEffectivityDefinition filter)
		{
			sourceFilter = filter;
			InitInternalData();
		}

		/// <summary>
		/// Rereads all three editable values from the source, discarding local edits; the
		/// constructor also relies on this.
		/// </summary>
		private void InitInternalData()
		{
			unitOptions = sourceFilter.UnitOptions;
			unitFrom = sourceFilter.UnitFrom;
            unitTo = sourceFilter.UnitTo;
		}

		public string UnitTo
		{
			get { return unitTo; }
			set { unitTo = value; }
		}

		public string UnitFrom
		{
			get {return unitFrom;}
			set {unitFrom = value;}
		}

		public string UnitEffectivityPattern
		{
			get {return sourceFilter.UnitEffectivityPattern;}
		}

		public UnitEffectivityOptionsEnum UnitOptions
		{
			get {return unitOptions;} 
			set {unitOptions = value;}
		}

		#endregion

		#region IEditableFilterDefinition Members

		public void ApplyChanges()
		{
			// Every copied value is written back, whether or not it changed.
			sourceFilter.UnitOptions = unitOptions;
			sourceFilter.UnitFrom = unitFrom;
			sourceFilter.UnitTo = unitTo;
		}

		public void CancelChanges()
		{
			InitInternalData();
		}

		#endregion

		#region IFilterDefinition Members

		public bool IsEmpty()
		{
			// Uses the local option, so an unapplied change to NoFilter already reports empty.
			return unitOptions==UnitEffectivityOptionsEnum.NoFilter;
		}

		#endregion
	}
}
