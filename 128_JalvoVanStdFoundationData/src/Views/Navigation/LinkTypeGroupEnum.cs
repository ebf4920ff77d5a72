/*
 * Named groups of link types; None is the default zero value.
 */
namespace JalvoVan.Std.Foundation.Data.Views.Navigation
{
	public enum LinkTypeGroupEnum
	{
		None,
		HierarchicalLinks,
		Links,
		GeneralLinks,
		CFO
	}
}
