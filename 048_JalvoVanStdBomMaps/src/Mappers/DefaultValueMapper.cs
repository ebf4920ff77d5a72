using JalvoVan.Std.Bom.Maps.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Maps.Mappers
{
	///<summary>
	/// A default value mapper
	/// </summary>
	public class DefaultValueMapper : IDefaultValueMapper
	{
		public const string DefaultValueMapperName = "Default Value Mapper";
		private IAttributeDefinition targetAttribute;
		private object defaultValue;
		private IDefaultValueMapperDefinition mapperDefinition;
		private DefaultValueDateAuxiliary dateAuxiliary = new DefaultValueDateAuxiliary();

		/// <summary>
		/// Ctor.
		/// </summary>
		/// <param name="targetAttribute">The target attribute.</param>
		/// <param name="value">The value.</param>
		/// <param name="defaultValueMapperDefinition">The mapper definition.</param>
		public DefaultValueMapper(IAttributeDefinition targetAttribute, object value, IDefaultValueMapperDefinition defaultValueMapperDefinition)
		{
			this.targetAttribute = targetAttribute;
			// Must run after targetAttribute is set, because the conversion depends on the target
			// attribute's type.
			SetDefaultValue(value);
			mapperDefinition = defaultValueMapperDefinition;
		}

		#region IDefaultValueMapper Members
    
		/// <summary>
		/// Gets or sets the target attribute.
		/// </summary>
		/// <value>The target attribute.</value>
		public IAttributeDefinition TargetAttribute
		{
			get { return targetAttribute; }
			set { targetAttribute = value; }
		}

		/// <summary>
		/// Gets or sets the default value.
		/// </summary>
		/// <value>The default value.</value>
		public object DefaultValue
		{
			get { return defaultValue; }
			set { SetDefaultValue(value); }
		}

		#endregion

		#region IMapper Members

		/// <summary>
		/// Maps the attributes.
		/// </summary>
		/// <param name="sourceAttributes">The source attributes.</param>
		/// <param name="destinationAttributes">The destination attributes.</param>
		public void MapAttributes(INodeAttributes sourceAttributes, INodeAttributes destinationAttributes)
		{
			// The same stored object is written for every node, with no copying.
			destinationAttributes[targetAttribute.Name] = defaultValue;
		}

		/// <summary>
		/// For a date target, a string is parsed into a date. In every other case, including a
		/// failed parse, a non-string value or no target attribute, the value is stored unchanged.
		/// Example: a text value for a date attribute becomes a date; the same text for a non-date
		/// attribute stays text.
		/// </summary>
		private void SetDefaultValue(object value)
		{
			bool convertFailed = false;
			if (targetAttribute != null)
			{
				if (targetAttribute.AttributeType.Type == AttributeTypeEnum.Date)
				{
					if (value is string)
					{
						defaultValue = dateAuxiliary.ValueToDate(targetAttribute, (string) value);
						if (defaultValue == null)
						{
							convertFailed = true;
						}
					}
					else
					{
						convertFailed = true;
					}
				}
				else
				{
					convertFailed = true;
				}

				if (convertFailed)
				{
					// Keeps the raw value instead of null, so a failed date parse does not lose
					// the configured value.
					defaultValue = value;
				}
			}
			else
			{
				defaultValue = value;
			}
		}

		#endregion

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>
		/// A new object that is a copy of this instance.
		/// </returns>
		public object Clone()
		{
			// Passing the already converted value back through the constructor is harmless:
			// SetDefaultValue only parses strings.
			return new DefaultValueMapper(targetAttribute, defaultValue, mapperDefinition);
		}
		
    public IDefaultValueMapperDefinition MapperDefinition
    {
      get { return mapperDefinition; }
    }
	}
}
