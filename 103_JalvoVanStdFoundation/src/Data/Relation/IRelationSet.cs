namespace JalvoVan.Std.Foundation.Data.Relation
{
	using System.Collections;

	/// <summary>
	/// A set of relations that comprises a hierarchical structure.
	/// </summary>
	public interface IRelationSet
	{
		/// <summary>
		/// Describes why the set is invalid after Validate; InvalidRelations lists the relations
		/// that failed.
		/// </summary>
		string ErrorMessage{get;set;}
		/// <summary>
		/// Determind if the current relation is valid based on its relations and columns.
		/// </summary>
		bool IsValid{get;set;}

		/// <summary>
		/// Prepare for drawing.
		/// </summary>
		void Validate();
		
		//retrive unique identifier.
		object Id{get;}
	
		/// <summary>
		/// The Top relations that comprises the hierarchical structure.
		/// </summary>
		IRelationCollection RootRelations{get;}
		/// <summary>
		/// The complete collection of relations.
		/// </summary>
		IRelationCollection Relations{get;}

        /// <summary>
        /// This method returns the datasource of the Hierarchy
        /// </summary>
        object DataSource { get; set; }
       

		#region invalid entities
		/// <summary>
		/// Returns all invalid relations.
		/// </summary>
		ICollection InvalidRelations{get;}
		#endregion invalid entities
	}
}
