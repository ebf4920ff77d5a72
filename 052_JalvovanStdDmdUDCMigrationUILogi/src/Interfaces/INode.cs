// Contracts of the UDC migration tool's tree (missing from the checkout): the migrated node and its display wrapper.
using System.Collections.Generic;
using DevExpress.XtraTreeList.Nodes;

namespace Jalvovan.Std.Dmd.UDCMigration.UI.Logic.Interfaces
{
    public interface INode
    {
        string NodeName { get; }
    }

    public interface IDisplayNode
    {
        TreeListNode Tag { get; set; }
        List<object> Data { get; set; }
        string Name { get; }
        bool IsDummy { get; set; }
    }
}
