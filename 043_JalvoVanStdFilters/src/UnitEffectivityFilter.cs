/*
 * Stores the settings of a unit filter: a from/to pair of strings, an option and a pattern fixed
 * at construction. Properties are plain fields with no change notification. Emptiness depends only
 * on the option.
 */
using JalvoVan.Std.Filters.Interfaces;

namespace JalvoVan.Std.Filters
{
	public class UnitEffectivityFilter: IUnitEffectivityDefinition
	{
		private string unitFrom;
		private string unitTo;
		private UnitEffectivityOptionsEnum unitOptions;
		/// <summary>
		/// Has no setter, so it is fixed once the filter is constructed.
		/// </summary>
		private string unitEffectivityPattern; // applicable to unit ef. pattern

        public UnitEffectivityFilter(string unitFrom, string unitTo, UnitEffectivityOptionsEnum unitOptions, string unitEffectivityPattern)
		{
			this.unitFrom = unitFrom;
			this.unitTo = unitTo;
			this.unitOptions = unitOptions;
			this.unitEffectivityPattern = unitEffectivityPattern;
		}

		#region Implementation of IUnitEffectivity

		public string UnitFrom
		{
			get {return unitFrom;}
			set {unitFrom = value;}
		}

		public string UnitTo
		{
			get {return unitTo;}
			set {unitTo = value;}
		}

		public string UnitEffectivityPattern
		{
			get {return unitEffectivityPattern;}
		}

		public UnitEffectivityOptionsEnum UnitOptions
		{
			get {return unitOptions;} 
			set {unitOptions = value;}
		}

		#endregion
		#region Implementation of IFilterDefinition

		/// <summary>
		/// A Range option with null or unset bounds still counts as non-empty; only NoFilter is
		/// empty.
		/// </summary>
		public bool IsEmpty()
		{
			return unitOptions==UnitEffectivityOptionsEnum.NoFilter;
		}

		#endregion
	}
}
