/*
 * Reference converter that limits a relation-typed property to null or another single-level
 * relation component in the same design container. The list is exclusive, so only listed entries
 * can be picked.
 */
using System;
using System.ComponentModel;
using System.Collections;
using JalvoVan.Std.Foundation.Data.Relation;
using System.Windows.Forms.Design;
using System.Windows.Forms;

namespace JalvoVan.Std.Foundation.Data.Design
{
	/// <summary>
	/// Summary description for SingleLevelRelationTypeConverter.
	/// </summary>
	internal class SingleLevelRelationTypeConverter : ReferenceConverter
	{
		public SingleLevelRelationTypeConverter() : base(typeof(Relation.Relation))
		{}

		/// <summary>
		/// Large list from which to select a reference, hence the GetStandardValuesExclusive method returns true. 
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			ArrayList relations = new ArrayList();
			
			relations.Add(null);
			foreach (IComponent component in context.Container.Components)
				if (component.Site != null && component is ISingleLevelRelation && 
					!component.Site.Name.Equals(((IComponent)context.Instance).Site.Name)) 
					relations.Add(component);

			return new TypeConverter.StandardValuesCollection(relations);
		}

		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{ 
			return true;
		}

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}		
	}
}
