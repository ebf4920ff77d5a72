/*
 * Describes a column's content as a list of attribute names and a separator string.
 */
using System;
using System.Collections.Generic;

namespace JalvoVan.Std.VC.Data.Object
{
	public interface IColumnContent
	{
		IList<string> AttributesNames { get; }
		string AttributesSeperator { get; }
	}
}
