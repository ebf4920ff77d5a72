/*
 * Ordered, index-addressable collection of table row metadata with append, positional insert,
 * removal by item or by index, clear and enumeration.
 */
using System.Collections;

namespace JalvoVan.Std.VC.MetaInfo.Controls
{
    public interface ITableRowInfoCollection
    {
        void Add(ITableRowInfo row);
        void AddAt(int index, ITableRowInfo row);
        void Remove(ITableRowInfo row);
        void RemoveAt(int index);
        void Clear();
        ITableRowInfo this[int index] { get; set; }
        IEnumerator GetEnumerator();
        int Count { get;}
    }
}
