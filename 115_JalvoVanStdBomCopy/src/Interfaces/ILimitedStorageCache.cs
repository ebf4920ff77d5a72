/*
 * Dictionary-style cache keyed by object, with add, key lookup, a read-write indexer and remove.
 */
namespace JalvoVan.Std.Bom.Copy.Interfaces
{
    public interface ILimitedStorageCache
    {
        void Add(object key, object value);
        bool ContainsKey(object key);
        object this[object key] { get; set;}
        void Remove(object key);
    }
}
