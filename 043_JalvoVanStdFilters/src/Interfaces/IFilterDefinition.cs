/*
 * The common contract every filter definition shares: reporting emptiness.
 */
namespace JalvoVan.Std.Filters.Interfaces
{
	public interface IFilterDefinition
	{
		bool IsEmpty();
	}
}
