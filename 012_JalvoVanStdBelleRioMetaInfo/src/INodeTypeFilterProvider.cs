namespace JalvoVan.Std.BelleRio.MetaInfo
{
    using System;
    using Data.Interfaces;

    /// <summary>
    /// Filters meta information based on NodeTypes
    /// </summary>
    public interface INodeTypeFilterProvider
    {
        /// <summary>
        /// Determines whether the given NodeType is a match
        /// </summary>
        /// <param name="nodeType">NodeType to check</param>
        /// <returns>True, if matching. Otherwise, false.</returns>
        bool IsMatch(INodeType nodeType);
        
        /// <summary>
        /// Add a NodeType type to match
        /// </summary>
        /// <param name="type">Type to check</param>
        void Add(NodeTypeTypeEnum type);

        /// <summary>
        /// Gets or sets a value indicating if to exclude service node types
        /// </summary>
        bool ExcludeServiceNodeTypes { get; set; }

        /// <summary>
        /// Gets a hash code of the filter
        /// </summary>
        /// <returns>Hash code of the filter</returns>
        int GetHashCode();
    }
    
    /// <summary>
    /// Defines the various node type types. For internal use only.
    /// </summary>
    public enum NodeTypeTypeEnum
    {
        /// <summary>
        /// SuperClass. Represented on the client as Standard objects 
        /// </summary>
        SuperClass = 1,
         
        /// <summary>
        /// SubClass. Represented on the client as Versions objects.
        /// </summary>
        SubClass = 2,
 
        /// <summary>
        /// Internal class
        /// </summary>
        InternalClass = 3,
        
        /// <summary>
        /// Used for IDocument
        /// </summary>
        LinkSubClass = 4,
        
        /// <summary>
        /// Lookup class.
        /// </summary>
        LookUp = 5,
        
        /// <summary>
        /// Super or Sub class with Parent attribute. Represented on the client as Structure object.
        /// </summary>
        HierarchicalLink = 6,

        /// <summary>
        /// Super or sub class with link attribute.
        /// </summary>
        OneLevelLink = 7,           
        
        /// <summary>
        /// Multi level link. Structure.
        /// </summary>
        ComplexLink = 8,
        
        /// <summary>
        /// Internal lookup class
        /// </summary>
        InternalLookUp = 9
    }
}
