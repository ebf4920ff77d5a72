/*
 * Picks an input mask for an attribute from its attribute type. Date attributes get the date
 * format from the injected IFormats, and every other type gets an empty string.
 */
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Common.Interfaces;

namespace JalvoVan.Std.Bom
{
	#region BomMaskStorage
	public class BomMaskStorage : IMaskStorage
	{
		#region Constructor
		public BomMaskStorage(IFormats formats)
		{
			this.formats = formats;
		}
		#endregion

		#region IMaskStorage Members
		public string GetMask(IAttributeDefinition attributeDefinition)
		{
			string currentMask;
			AttributeTypeEnum type = attributeDefinition.AttributeType.Type;
			switch(type)
			{
				case AttributeTypeEnum.Date:
					currentMask = formats.DateFormat;
					break;

				// Every attribute type other than Date falls here.
				default:
					currentMask = string.Empty;
					break;
			}
			return currentMask;
		}

		#endregion

		#region Private Members
		private IFormats formats;
		#endregion

	}
	#endregion
}
