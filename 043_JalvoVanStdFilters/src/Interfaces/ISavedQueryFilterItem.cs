/*
 * A saved-query entry, identified by an int id and a name.
 */
namespace JalvoVan.Std.Filters.Interfaces
{
	public interface ISavedQueryFilterItem
	{
		int FilterId { get; }
		string FilterName { get; }
	}
}
