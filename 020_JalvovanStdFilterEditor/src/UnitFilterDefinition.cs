/*
 * Wraps the unit-effectivity start and end fields in row 0 of a record list as an editable filter
 * definition. The constructor reads both fields, turning null into empty, and picks Range or
 * NoFilter depending on whether either field is set. Setters only mark the definition as changed,
 * and ApplyChanges writes the values back to the list.
 */
using System;

using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Filters.Interfaces;

namespace Jalvovan.Std.FilterEditor
{
	[System.Runtime.InteropServices.ComVisible(false)]
	class UnitFilterDefinition : IUnitEffectivityDefinition
	{
		readonly ISmRecordList rl;
		private UnitEffectivityOptionsEnum filterOptions;
		private string unitTo;
		private string unitFrom;
		private bool filterChanged;
		private string unitPattern;

		public UnitFilterDefinition(ISmRecordList rl, string unitPattern)
		{
			unitTo = string.Empty;
			unitFrom = string.Empty;
			// The pattern stays empty when the argument is null, so UnitEffectivityPattern never
			// returns null.
			this.unitPattern = string.Empty;

			this.rl = rl;

			string temp = rl.get_ValueAsString("TDM_UNIT_EFFECTIVITY_START", 0);
			if (temp != null)
				unitFrom = temp;

			temp = rl.get_ValueAsString("TDM_UNIT_EFFECTIVITY_END", 0);
			if (temp != null)
				unitTo = temp;

			// For example, start "5" with an empty end gives Range; only both fields empty gives
			// NoFilter.
			if (IsEmpty())
				filterOptions = UnitEffectivityOptionsEnum.NoFilter;
			else
				filterOptions = UnitEffectivityOptionsEnum.Range;

			if (unitPattern != null)
				this.unitPattern = unitPattern;
		}

		#region IUnitEffectivityDefinition Members

		public string UnitTo
		{
			get { return unitTo; }
			set { unitTo = value; SetFilterChanged(); }
		}

		public string UnitFrom
		{
			get { return unitFrom; }
			set { unitFrom = value; SetFilterChanged(); }
		}

		public string UnitEffectivityPattern
		{
			get { return unitPattern; }
		}

		public UnitEffectivityOptionsEnum UnitOptions
		{
			get { return filterOptions; }
			set { filterOptions = value; SetFilterChanged(); }
		}

		#endregion

		#region IFilterDefinition Members

		public bool IsEmpty()
		{
			return (unitTo == String.Empty && unitFrom == String.Empty);
		}

		public bool FilterChanged { get { return filterChanged; } }

		private void SetFilterChanged()
		{
			// The flag only ever goes from false to true, and nothing here clears it, not even
			// ApplyChanges.
			if (!filterChanged)
				filterChanged = true;
		}

		public void ApplyChanges()
		{
			// NoFilter clears both stored fields even when UnitFrom and UnitTo still hold values,
			// and the write happens whether or not FilterChanged is set.
			if (filterOptions == UnitEffectivityOptionsEnum.NoFilter)
			{
				rl.set_ValueAsString("TDM_UNIT_EFFECTIVITY_END", 0, string.Empty);
				rl.set_ValueAsString("TDM_UNIT_EFFECTIVITY_START", 0, string.Empty);
			}
			else
			{
				rl.set_ValueAsString("TDM_UNIT_EFFECTIVITY_END", 0, unitTo);
				rl.set_ValueAsString("TDM_UNIT_EFFECTIVITY_START", 0, unitFrom);
			}
		}

		#endregion
	}
}
