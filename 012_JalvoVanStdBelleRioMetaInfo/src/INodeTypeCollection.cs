namespace JalvoVan.Std.BelleRio.MetaInfo
{
    using  Data.Interfaces;

    /// <summary>
    /// Holds a collection of NodeTypes
    /// </summary>
    public interface INodeTypeCollection
    {
        /// <summary>
        /// Gets a NodeType by index
        /// </summary>
        INodeType this[int index] { get; }

        /// <summary>
        /// Gets a NodeType by Name
        /// </summary>
        INodeType this[string name] { get; }
        
        /// <summary>
        /// Returns a list of names of contained NodeTypes
        /// </summary>
        string[] Keys { get; }

        /// <summary>
        /// Gets the number of NodeTypes in collection
        /// </summary>
        int Count { get; }
    
        /// <summary>
        /// Determines whether the collection contains NodeType with the specified name
        /// </summary>
        /// <param name="name">Name of NodeType</param>
        /// <returns>True, if the collection contains the NodeType. False, otherwise.</returns>
        bool Contains(string name);
        
        /// <summary>
        /// Sorts contained NodeTypes
        /// </summary>
        void Sort();
    }
}
