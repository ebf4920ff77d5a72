using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Foundation.Data
{
	/// <summary>Conversions of PLM attribute values for display.</summary>
	public sealed class Convert
	{
		private Convert()
		{
		}

		/// <summary>The display value of a reference-to-object attribute: the referenced object as shown.</summary>
		public static string ToRefToObjectDisplayValue(ISmObject smObject, ISmClassAttribute classAttribute)
		{
			return smObject.RetrieveDisplayValue(classAttribute.Name, 0);
		}
	}
}
