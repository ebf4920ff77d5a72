/*
 * Creates save commands, either from a PLM document or from a file path with its document-manager
 * type, and also creates bulk-load commands.
 */
using sldocmgr = SolidWorks.Interop.swdocumentmgr;

namespace JalvoVan.Std.Integration.SolidWorks.PLM.Commands
{
    public interface ISaveCommandFactory
    {
        ISaveCommand GetNewSaveCommand(IPLMDocument doc);

        ISaveCommand GetNewSaveCommand(string filePath, sldocmgr.SwDmDocumentType docType, bool isVirtual);

        IBulkLoadCommand GetNewBulkLoadCommand();
    }
}
