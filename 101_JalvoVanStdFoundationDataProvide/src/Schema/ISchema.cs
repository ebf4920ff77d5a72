using Jalvovan.Std.Foundation.DataProvider.Language;

namespace Jalvovan.Std.Foundation.DataProvider.Schema
{
	/// <summary>
	/// Class types
	/// </summary>
	public enum ClassType
	{
		/// <summary>
		/// Regular class
		/// </summary>
		Class,
		/// <summary>
		/// A link class
		/// </summary>
		Link,
		/// <summary>
		/// Lookup class type; this member name is lower case, unlike the other members.
		/// </summary>
		lookup
	}

	/// <summary>
	/// Types of attributes
	/// </summary>
	public enum AttributeType
	{
		/// <summary>
		/// A String attribute
		/// </summary>
		String,
		/// <summary>
		/// An Integer attribute
		/// </summary>
		Integer,	
		/// <summary>
		/// A Double attribute
		/// </summary>
		Double,
		/// <summary>
		/// A short attribute
		/// </summary>
		Short,
		/// <summary>
		/// A Boolean attribute
		/// </summary>
		Bool,
		/// <summary>
		/// A DateTime attribute
		/// </summary>
		Date,
		/// <summary>
		/// A Timespan attribute
		/// </summary>
		TimeSpan,
		/// <summary>
		/// An object identifier (Reference to another class) attribute
		/// </summary>
		ObjectIdentifier,
		/// <summary>
		/// Blob attribute
		/// </summary>
        Blob
	}

	/// <summary>
	/// An attribute of a class.
	/// </summary>
	public interface IAttribute
	{
		/// <summary>
		/// Attribute's name
		/// </summary>
		string Name {get;}
		/// <summary>
		/// Attribute's size (for string attribiutes)
		/// </summary>
		int Size{get;}
		/// <summary>
		/// Attribute's type
		/// </summary>
		AttributeType Type{get;}
		/// <summary>
		/// Is this attribute primary?
		/// </summary>
		bool IsPrimary {get;}
	}

	/// <summary>
	/// List of attributes key = attribute name.
	/// </summary>
	public interface IAttributeList
	{
		/// <summary>
		/// Get attribute per name
		/// </summary>
		IAttribute this[string name] {get;set;}
		/// <summary>
		/// Get attributes per index
		/// </summary>
		IAttribute this[int index] {get;set;}
		/// <summary>
		/// Does this List contains an Attribute with the specified name?
		/// </summary>
		bool Contains(string name);
		/// <summary>
		/// Add new attribute to List.
		/// </summary>
		void Add(IAttribute newAttribute);
		/// <summary>
		/// The count of attribuites in list.
		/// </summary>
		int Count{get;}
	}

	/// <summary>
	/// A data class
	/// </summary>
	public interface IClass
	{
		/// <summary>
		/// Class's name
		/// </summary>
		string Name {get;}
		/// <summary>
		/// Class's type
		/// </summary>
		ClassType Type {get;}
		/// <summary>
		/// List of attributes
		/// </summary>
		IAttributeList Attributes {get;}
	}

	/// <summary>
	/// Builder for classes
	/// </summary>
	public interface IClassBuilder
	{
		/// <summary>
		/// Create the classes
		/// </summary>
		/// <param name="usid">User session ID (from usid service)</param>
		/// <returns>Requested Classes</returns>
		IClassList CreateClasses(string usid);

		/// <summary>
		/// Receives connection settings; it is called before CreateClasses.
		/// </summary>
		void Init(DataSourceData data);

	}

	/// <summary>
	/// List of classes,key = class name.
	/// </summary>
	public interface IClassList
	{
		/// <summary>
		/// Get classes per name
		/// </summary>
		IClass this[string name] {get;set;}
		/// <summary>
		/// Get classes per index
		/// </summary>
		IClass this[int index] {get;set;}
		/// <summary>
		/// Does this List contains an Class with the specified name?
		/// </summary>
		bool Contains(string name);
		/// <summary>
		/// Add new class to List.
		/// </summary>
		void Add(IClass newClass);
		/// <summary>
		/// The count of classes in list.
		/// </summary>
		int Count{get;}
	}

	/// <summary>
	/// An attribute referencing another class
	/// </summary>
	public interface IReferenceToClassAttribute : IAttribute
	{
		/// <summary>
		/// The name of the class the attribute is referencing
		/// </summary>
		string ReferencedClassName {get;}
	}

    /// <summary>
    /// Builder for saved queries
    /// </summary>
    public interface ISavedQueriesBuilder
    {
        /// <summary>
        /// Create the saved queries
        /// </summary>
        /// <param name="usid">User session ID (from usid service)</param>
        /// <returns>Requested saved queries</returns>
        ISavedQueryList CreateSaveQueries(string usid);

        /// <summary>
        /// Receives connection settings; it is called before CreateSaveQueries.
        /// </summary>
        void Init(DataSourceData data);
    }

    /// <summary>
    /// A named saved query
    /// </summary>
    public interface ISavedQuery
    {
        /// <summary>
        /// The query name
        /// </summary>
        string Name { get; }
        
        /// <summary>
        /// The query defenition
        /// </summary>
        IQueryDefinition QueryDefenition { get; }

        /// <summary>
        /// The list of output attributes
        /// </summary>
        IAttributeList Attributes { get; }
    }

    /// <summary>
    /// List of saved queries, key = query name.
    /// </summary>
    public interface ISavedQueryList
    {
        /// <summary>
        /// Get saved query per name
        /// </summary>
        ISavedQuery this[string name] {get;set;}
        /// <summary>
        /// Get saved query per index
        /// </summary>
        ISavedQuery this[int index] {get;set;}
        /// <summary>
        /// Does this List contains a saved query with the specified name?
        /// </summary>
        bool Contains(string name);
        /// <summary>
        /// Add new saved query to List.
        /// </summary>
        void Add(ISavedQuery savedQuery);
        /// <summary>
        /// The count of saved queries in list.
        /// </summary>
        int Count{get;}
    }

	
	/// <summary>
	/// Class that exposes the Schema.
	/// </summary>
	public interface ISchemaExposer
	{
		/// <summary>
		/// Prefix added to all classes in schema (class display name is PrefixClassName and not ClassName)
		/// </summary>
		string ClassesPrefix {get;}
		/// <summary>
		/// The list of all the classes.
		/// </summary>
		IClassList Classes {get;}

        /// <summary>
        /// The prefix added to all saved queries
        /// </summary>
        string SavedQueriesPrefix { get; }

        /// <summary>
        /// Saved qiueries defined on the schema
        /// </summary>
        ISavedQueryList SavedQueries { get; }

	}

	/// <summary>
	/// Factory for schemas
	/// </summary>
	public interface ISchemaExposerFactory
	{
		/// <summary>
		/// Creates new schema
		/// </summary>
		/// <param name="usid">User session ID (from usid service)</param>
		/// <returns>Requested Schema</returns>
		ISchemaExposer CreateSchemaExposer(string usid);

        /// <summary>
        /// Receives connection settings; it is called before CreateSchemaExposer.
        /// </summary>
        void Init(DataSourceData dataSourceData);
    }
}
