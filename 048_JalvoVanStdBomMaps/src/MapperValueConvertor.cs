using System;
using JalvoVan.Std.Bom.Maps.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Maps
{
	/// <summary>
	/// Turns a source attribute's value into the target attribute's type (text, whole number, real,
	/// date, boolean); an empty value stays null, and a value that does not convert gives null.
	/// </summary>
	public class MapperValueConvertor : IMapperValueConvertor
	{
		public object ConvertSourceValueToTarget(INodeAttributes sourceNodeAttributes, IAttributeDefinition sourceAttributeDefinition, IAttributeDefinition targetAttributeDefinition)
		{
			object value = sourceNodeAttributes[sourceAttributeDefinition.Name];
			if (value == null || value is DBNull)
				return null;
			try
			{
				switch (targetAttributeDefinition.AttributeType.Type)
				{
					case AttributeTypeEnum.String:
					case AttributeTypeEnum.Text:
						return Convert.ToString(value);
					case AttributeTypeEnum.Integer:
						return Convert.ToInt32(value);
					case AttributeTypeEnum.Real:
						return Convert.ToDouble(value);
					case AttributeTypeEnum.Date:
						return Convert.ToDateTime(value);
					case AttributeTypeEnum.Boolean:
						return Convert.ToBoolean(value);
				}
				return value;
			}
			catch (FormatException)
			{
				return null;
			}
			catch (InvalidCastException)
			{
				return null;
			}
		}
	}
}
