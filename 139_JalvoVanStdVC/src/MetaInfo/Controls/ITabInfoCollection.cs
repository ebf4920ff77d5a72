/*
 * Ordered, index-addressable collection of tab metadata with add, positional insert, removal by
 * item or by index, clear and enumeration.
 */
using System.Collections;

namespace JalvoVan.Std.VC.MetaInfo.Controls
{
    public interface ITabInfoCollection
    {
        void Add(ITabInfo tab);
        void AddAt(int index, ITabInfo tab);
        void Remove(ITabInfo tab);
        void RemoveAt(int index);
        void Clear();
        ITabInfo this[int index] { get; set; }
        IEnumerator GetEnumerator();
        int Count { get;}
    }
}
