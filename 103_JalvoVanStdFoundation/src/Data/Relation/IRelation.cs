namespace JalvoVan.Std.Foundation.Data.Relation
{
	using System.Collections;
	using System.Collections.Specialized;
	using System.Data;

	/// <summary>
	/// The IRelation interface is the descriptor of two entities.
	/// </summary>
	public interface IRelation
	{
		/// <summary>
		/// Holds the reason when IsValid is false after Validate.
		/// </summary>
		string ErrorMessage{get;set;}
		/// <summary>
		/// Determind if the current relation is valid based on its columns.
		/// </summary>
		bool IsValid{get;set;}

		/// <summary>
		/// Get ready for drawing.
		/// </summary>
		void Validate();
		
		/// <summary>
		/// The string key used by the IRelationCollection indexer.
		/// </summary>
		string Id{get;}
		/// <summary>
		/// Retrieve the leading relation which describes the current IRelation.
		/// </summary>
		JalvoVan.Std.Foundation.Data.Relation.ISingleLevelRelation LeadingRelation{get;}
		/// <summary>
		/// Retrieve the DataColumns that makes unique the data they represent.
		/// </summary>
		System.Data.DataColumn[] IdentityColumns{get;}
		/// <summary>
		/// Retrieve the DataColumns that represent this relation.
		/// </summary>
		System.Data.DataColumn[] Columns{get;}
		/// <summary>
		/// Retrieve all deriving IRelations.
		/// </summary>
		IList DerivedRelations{get;}
		/// <summary>
		/// Retrieve the Group ids that are related to this relation.
		/// </summary>
		StringCollection GroupIds{get;}
	}

	/// <summary>
	/// Represent a collection of IRelations.
	/// </summary>
	public interface IRelationCollection:System.Collections.ICollection
	{
		/// <summary>
		/// Indexed by IRelation.Id, so relation ids must be distinct within a collection.
		/// </summary>
		JalvoVan.Std.Foundation.Data.Relation.IRelation this[string relationId] {get;set;}
		void Add(JalvoVan.Std.Foundation.Data.Relation.IRelation relation);
		void Remove(JalvoVan.Std.Foundation.Data.Relation.IRelation relation);
		bool Contains(JalvoVan.Std.Foundation.Data.Relation.IRelation relation);
	}
}
