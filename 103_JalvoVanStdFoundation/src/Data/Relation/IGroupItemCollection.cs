/*
 * Defines a non-generic collection of IGroupItem entries that adds typed add, remove, contains and
 * clear to ICollection's count and enumeration.
 */
namespace JalvoVan.Std.Foundation.Data.Relation
{
	/// <summary>
	/// Collection of group items.
	/// </summary>
	public interface IGroupItemCollection:System.Collections.ICollection
	{
		void Add(JalvoVan.Std.Foundation.Data.Relation.IGroupItem item);

		void Clear();

		bool Contains(JalvoVan.Std.Foundation.Data.Relation.IGroupItem item);

		void Remove(JalvoVan.Std.Foundation.Data.Relation.IGroupItem item);
	}
}
