/*
 * Refreshes a document held in the open-documents storage by resetting the active PLM state,
 * dropping the document's cached CAD data, then firing its updated event.
 */
using CAD = JalvoVan.Std.Integration.SolidWorks.CAD;
using PLM = JalvoVan.Std.Integration.SolidWorks.PLM;
using JalvoVan.Std.Integration.SolidWorks.PLM.Commands;
using JalvoVan.Std.Foundation.Logger;

namespace JalvoVan.Std.Integration.SolidWorks.Jobs
{
    class JobUpdateDocumentAndRefreshSubtree : DocumentJob
    {
        public JobUpdateDocumentAndRefreshSubtree(CAD.ISWDocument subjectDoc)
            : base(subjectDoc)
        {
        }

        public override bool Execute()
        {
            SystemLogger.WriteDebug("JobUpdateDocumentAndRefreshSubtree.Execute()");

            var temp = SWApplicationManager.Instance.OpenDocumentsStorage;
            var plmDoc = (PLM.Open.IOpenDocument)temp.FindDocument(subjectDoc);
            // A document not found in storage yields false before any state is changed.
            if (plmDoc == null)
                return false;

            SWApplicationManager.Instance.ActivePLMState = null;

            plmDoc.ClearCADData();

            // Fired last, so handlers see the cleared data and the reset active state.
            plmDoc.FireDocumentUpdatedEvent(true);

            return true;
        }
    }
}
