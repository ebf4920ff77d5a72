using SolidWorks.Interop.sldworks;

namespace JalvoVan.Std.Integration.SolidWorks.CAD
{
    /// <summary>A SolidWorks model as the add-in sees it.</summary>
    public interface ISWDocument
    {
        IModelDoc2 ModelDoc { get; }
        string FilePath { get; }
    }
}
