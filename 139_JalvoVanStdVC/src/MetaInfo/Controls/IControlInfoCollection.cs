/*
 * Ordered, index-addressable collection of control metadata that supports appending, insertion at
 * a position, removal by item or by index, clearing and non-generic enumeration.
 */
using System.Collections;

namespace JalvoVan.Std.VC.MetaInfo.Controls
{
    public interface IControlInfoCollection
    {
        void Add(IControlInfo control);
        void AddAt(int index, IControlInfo control);
        void Remove(IControlInfo control);
        void RemoveAt(int index);
        void Clear();
        IControlInfo this[int index] { get; set; }
        IEnumerator GetEnumerator();
        int Count { get;}
    }

}
