/*
 * Design-time support for a relation's identity columns. The editor gives the shared columns
 * editor the relation being edited and a dialog caption. The converter shows the property as a
 * fixed type name and offers no expandable sub-properties.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms.Design;
using JalvoVan.Std.Foundation.Data.Relation;

namespace JalvoVan.Std.Foundation.Data.Design
{
	/// <summary>
	/// Summary description for RelationIdentityColumnsEditor.
	/// </summary>
	internal class RelationIdentityColumnsEditor : BaseRelationColumnsEditor
	{
		protected override IRelation GetRelation(ITypeDescriptorContext context)
		{
			// The cast throws unless the edited instance is a SimpleRelation, so this editor works
			// only on properties of that class.
			return (SimpleRelation) context.Instance;
		}

		protected override string Caption
		{
			get
			{
				return "Select Identity columns";
			}
		}
	}


	/// <summary>
	/// Summary description for RelationIdentityColumnsTypeConverter.
	/// </summary>
	internal class RelationIdentityColumnsTypeConverter : TypeConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(string))
				return true;

			return base.CanConvertTo(context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context,
			CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == null)
				throw new ArgumentNullException("destinationType");

			if (destinationType == typeof(string))
			{
				// The text shown is the array type's name, "DataColumn[]", whatever value is
				// passed, not the columns it holds.
				DataColumn[] colArr = new DataColumn[0];
				return colArr.GetType().Name;
			}
			
			return base.ConvertTo (context, culture, value, destinationType);
		}

		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return false;
		}
	}
}
