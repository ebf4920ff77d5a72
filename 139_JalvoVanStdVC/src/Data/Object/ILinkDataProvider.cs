/*
 * Supplies link data for a parent object, optionally narrowed by a parent link object, as an
 * untyped sequence.
 */
using System.Collections;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.VC.Data.Object
{
    internal interface ILinkDataProvider
    {
        IEnumerable GetData(ISmObject smParentObject);
        IEnumerable GetData(ISmObject smParentObject, ISmObject smParentLinkObject);
    }
}
