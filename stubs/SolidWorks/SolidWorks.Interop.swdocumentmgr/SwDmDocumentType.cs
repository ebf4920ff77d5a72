// Stand-in for SolidWorks' Document Manager interop (SolidWorks.Interop.swdocumentmgr): the document kinds it names.
namespace SolidWorks.Interop.swdocumentmgr
{
    public enum SwDmDocumentType { swDmDocumentUnknown = 0, swDmDocumentPart = 1, swDmDocumentAssembly = 2, swDmDocumentDrawing = 3 }
}
