using JalvoVan.Std.Integration.SolidWorks.PLM.Open;
using SolidWorks.Interop.sldworks;

namespace JalvoVan.Std.Integration.SolidWorks.DMT
{
    /// <summary>Makes the PLM data-manager-tree views shown beside SolidWorks models.</summary>
    public interface IDataManagerTreeViewFactory
    {
        bool AddView(IModelDoc2 modelDoc);
        bool RemoveView(IOpenDocument openDoc);
    }
}
