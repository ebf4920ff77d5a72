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
	internal class RelationDataSourceConverter : ReferenceConverter
	{
		/// <summary>
		/// Lists the tables and views sited in the designer's container; values are offered as
		/// choices but typing is still allowed because the list is not exclusive.
		/// </summary>
		public RelationDataSourceConverter() : base(typeof(DataTable))
		{
			
		}

		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			ArrayList dataSources = new ArrayList();

			// A null entry lets the designer clear the property.
			dataSources.Add(null);

			// Assumes the context always has a container; a null container throws here.
			foreach(IComponent component in context.Container.Components)
				if (component is DataTable || component is DataView)
					dataSources.Add(component);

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
			// Components are shown by their site name, so a component without a site throws here.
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
	
	/// <summary>
	/// Summary description for RelationDataSourceEditor.
	/// </summary>
	/// <summary>
	/// Definition of the class
	/// </summary>
	public class RelationDataSourceEditor : ObjectSelectorEditor
	{
		#region Constructors
		public RelationDataSourceEditor():base(true)
		{

		}
		#endregion
		#region Methods
		/// <summary>
		/// Fill the window with the Datatable objects
		/// </summary>
		/// <param name="selector"></param>
		/// <param name="context"></param>
		/// <param name="provider"></param>
		protected override void FillTreeWithData(ObjectSelectorEditor.Selector selector, ITypeDescriptorContext context, IServiceProvider provider)
		{
			// Nothing is filled without a selector and context; an empty container still yields
			// the "(None)" entry.
			if (selector == null || context == null)
				return;

			selector.Clear();

			ComponentCollection components = null;
			IContainer container = context.Container;

			if (container != null)
				components = container.Components;

			if (components != null)
			{
				DataSet   ds;
				DataView  dv;
				ObjectSelectorEditor.SelectorNode nodeParent;

				foreach (IComponent component in components)
				{
					// Create parent by DatView
					if (component is DataView)
					{
						dv = (DataView) component;
						nodeParent = selector.AddNode(dv.Site.Name, dv, null);
					}
						// Create parents by DataSet and then childs by each Table
					else if (component is DataSet)
					{
						ds = (DataSet) component;
						nodeParent = selector.AddNode(ds.Site.Name, ds, null);

						foreach (DataTable dataTable in ds.Tables)
						{
							selector.AddNode(dataTable.TableName, dataTable, nodeParent);
						}
					}
				}
			}

			// Allow "None" as the one of the choices
			selector.AddNode("(None)", null , null);
		}

		/// <summary>
		/// Set the value of the property
		/// </summary>
		/// <param name="value"></param>
		public override  void SetValue(object value)
		{
			// Only null, a table or a view is accepted; selecting a data set node is ignored, so
			// it acts only as a grouping node.
			if (value != currValue) 
			{
				if (value == null || value is DataTable || value is DataView)
					base.SetValue (value);
			}
		}
		#endregion		
	}
}
