/*
 * Declares the display settings of a tree grid relation: its columns, caption, icon, CSS class,
 * color and sort order.
 */
using System.Drawing;
using JalvoVan.Std.Web.UI.WebControls.TreeGrid.ColumnInfo;

namespace JalvoVan.Std.Web.UI.WebControls.TreeGrid
{
	/// <summary>
	/// Summary description for IRelationDisplayInfo.
	/// </summary>
	public interface IRelationDisplayInfo
	{
		ColumnInfoCollection Columns { get; }
		string Caption { get; set; }
		string IconUrl { get; set; }
		string CssClass { get; set; }
		/// <summary>
		/// Takes one of Default, Manual or Automatic.
		/// </summary>
		ExpandBehavior Expand { get; set; }
		Color DisplayColor { get; set; }
		string SortAttributeName { get;	set; }
		Foundation.Data.SortDirectionEnum SortDirection { get;	set; }
	}
}
