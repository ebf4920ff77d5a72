namespace JalvoVan.Std.Foundation.Data.Relation
{
	using System.Data;

	/// <summary>
	/// A relation of a single level.
	/// </summary>
	public interface ISingleLevelRelation:IRelation
	{
		/// <summary>
		/// Takes no filter, unlike IHierarchicalRelation.GenerateDataView, because one level needs
		/// no parent key values.
		/// </summary>
		System.Data.DataView GenerateDataView();
	}
}
