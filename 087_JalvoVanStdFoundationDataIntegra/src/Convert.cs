using System;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;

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

		/// <summary>The display value of an attribute value of that type: empty for no value, dates (kept as dates, their text or
		/// OLE automation dates) in the current culture, a date attribute without its time; others as their text.</summary>
		public static string ToDisplayValue(object value, SmDataTypesEnum dataType)
		{
			if (value == null || value is DBNull)
				return string.Empty;
			if (dataType == SmDataTypesEnum.smAttTypeDate || dataType == SmDataTypesEnum.smAttTypeDateTime)
			{
				DateTime date = value is DateTime ? (DateTime)value : value is string ? DateTime.Parse((string)value) : DateTime.FromOADate(System.Convert.ToDouble(value));
				return dataType == SmDataTypesEnum.smAttTypeDate ? date.ToShortDateString() : date.ToString();
			}
			return System.Convert.ToString(value);
		}
	}
}
