/*
 * One sort step: an attribute name and its direction.
 */
namespace JalvoVan.Std.Foundation.Data.Views.RelatedObjects
{
	public interface ISortInfo
	{
		string SortAttribute { get; set; }
		SortDirectionEnum SortDirection { get; set; }
	}
}
