/*
 * Ordered, index-addressable collection of table cell metadata that supports appending, positional
 * insert, removal by item or by index, clearing and enumeration.
 */
using System.Collections;

namespace JalvoVan.Std.VC.MetaInfo.Controls
{
    public interface ITableCellInfoCollection
    {
        void Add(ITableCellInfo cell);
        void AddAt(int index, ITableCellInfo cell);
        void Remove(ITableCellInfo cell);
        void RemoveAt(int index);
        void Clear();
        ITableCellInfo this[int index] { get; set; }
        IEnumerator GetEnumerator();
        int Count { get;}
    }
}
