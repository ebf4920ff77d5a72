namespace JalvoVan.Std.Foundation.Data.Relation
{
	/// <summary>
	/// A named group of items.
	/// </summary>
	public interface IGroup
	{
		//retrive unique identifier.
		string Id{get;set;}
		//retrive the name for the current group.
		string Name{get;set;}
        //The application image
        string ImageName { get; set; }
		//retrive all related ITEMS to the object.
		IGroupItemCollection ApplyToItems{get;}
	}

	/// <summary>
	/// Collection of groups.
	/// </summary>
	public interface IGroupCollection : System.Collections.ICollection
	{
		/// <summary>
		/// Groups are looked up by Id through the indexer, so each group in a collection needs a
		/// distinct Id.
		/// </summary>
		void Add(JalvoVan.Std.Foundation.Data.Relation.IGroup group);

		void Clear();

		bool Contains(JalvoVan.Std.Foundation.Data.Relation.IGroup group);

		/// <summary>
		/// Returns the IGroup with the specified id.
		/// </summary>
		JalvoVan.Std.Foundation.Data.Relation.IGroup this[string id] {get;set;}

		void Remove(JalvoVan.Std.Foundation.Data.Relation.IGroup group);
	}
}
