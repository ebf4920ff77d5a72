/*
 * Two sort orders; Ascending is 0 and so the default value.
 */
namespace JalvoVan.Std.VC.Data.Controls
{
	public enum SortDirection { Ascending, Descending }
}
