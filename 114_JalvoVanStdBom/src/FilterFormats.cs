/*
 * Holds a date format and a unit effectivity pattern, both set only in the constructor and exposed
 * through IFormats and IBomFormats.
 */
using JalvoVan.Std.Common.Interfaces;

namespace JalvoVan.Std.Bom
{
	public class FilterFormats : IFormats, Interfaces.IBomFormats
	{
		#region Constructor
		public FilterFormats(string dateFormat, string unitEffectivityPattern)
		{
			this.dateFormat = dateFormat;
			this.unitEffectivityPattern = unitEffectivityPattern;
		}
		#endregion

		#region IFormats Members

		public string UnitEffectivityPattern
		{
			get { return unitEffectivityPattern; }
		}

		/// <summary>
		/// BomMaskStorage returns this value as the mask for date attributes.
		/// </summary>
		public string DateFormat
		{
			get { return dateFormat; }
		}
		#endregion

		#region Private Members
		private string dateFormat;
		private string unitEffectivityPattern;
		#endregion
    }
}
