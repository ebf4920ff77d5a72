/*
 * A class's view: its sort attributes and the links to display.
 */
namespace JalvoVan.Std.Foundation.Data.Views.RelatedObjects
{
	public interface IView
	{
		short ClassId { get; }
		ISortCollection SortAttributes { get; }
		ILinkDisplayInfoCollection Links { get; }
	}
}
