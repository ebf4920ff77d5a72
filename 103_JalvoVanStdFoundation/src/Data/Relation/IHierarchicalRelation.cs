namespace JalvoVan.Std.Foundation.Data.Relation
{
	using System.Data;

	/// <summary>
	/// Represents an hierarchical data structure.
	/// </summary>
	public interface IHierarchicalRelation : IRelation
	{
		/// <summary>
		/// keys and values are parallel arrays; each value filters rows on the column at the same
		/// index.
		/// </summary>
		System.Data.DataView GenerateDataView(DataColumn[] keys,object[] values);
	}
}
