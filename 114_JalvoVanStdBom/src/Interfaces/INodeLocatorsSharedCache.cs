namespace JalvoVan.Std.Bom.Interfaces
{
    /// <summary>
    /// The purpose of the interface is to create a look up for logical oldentifiers nodes
    /// </summary>
    public interface INodeLocatorsSharedCache
    {
        /// <summary>
        /// Cache shared by node locators; a key maps to its node data.
        /// </summary>
        void Add(object key, object value);
        object this [object key] {get;}
    }
}
