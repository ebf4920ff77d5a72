using System;
using System.Collections;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom
{
	/// <summary>Orders attribute definitions by name (ordinal), so designations do not depend on the data model's order.</summary>
	internal class AttributeDefinitionNameComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			return string.CompareOrdinal(((IAttributeDefinition)x).Name, ((IAttributeDefinition)y).Name);
		}
	}
}
