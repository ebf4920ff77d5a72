/*
 * Type converter for picking a DataSet from the design container. The dropdown lists null followed
 * by the site name of each DataSet component, and free-typed values are allowed too. Components
 * convert to their site name for display.
 */
using System;
using System.Data;
using System.Collections;
using System.Globalization;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace JalvoVan.Std.Foundation.Data.Design
{
	/// <summary>
	/// Summary description for RelationDataSourceConverter.
	/// </summary>
	internal class RelationSetDataSourceConverter : ReferenceConverter
	{
		public RelationSetDataSourceConverter() : base(typeof(DataSet))
		{
		}

		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			ArrayList dataSources = new ArrayList();

			// The leading null gives an empty choice.
			dataSources.Add(null);

			foreach(IComponent component in context.Container.Components)
				if (component is DataSet)
					dataSources.Add(component.Site.Name);

			return new TypeConverter.StandardValuesCollection(dataSources);
		}

		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) 
		{ 
			return false; 
		}

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context) 
		{ 
			return true; 
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType.Equals(typeof(string)))
			{
				if (value is string)
					return value;
				else if (value is IComponent)
					return ((IComponent) value).Site.Name;
			}

			return base.ConvertTo (context, culture, value, destinationType);
		}
	}
}
