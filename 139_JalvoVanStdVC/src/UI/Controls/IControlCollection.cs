/*
 * Control collection with add, remove, clear, a read-only indexer, enumeration and a count; unlike
 * the metadata collections, it has no positional insert.
 */
using System.Collections;

namespace JalvoVan.Std.VC.UI.Controls
{
    public interface IControlCollection
    {
        void Add(IControl control);
        void Remove(IControl control);
        void Clear();
        IControl this[int index] { get; }
        IEnumerator GetEnumerator();
        int Count { get; }
    }
}
