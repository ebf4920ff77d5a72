/*
 * Runs the part list report for a session and an input record list. It wraps them in a PartList
 * hook, stores that as the base PLMDBHook, and only then calls the base Perform.
 */
namespace JalvoVan.Std.Reports.GUI.Windows
{
    using JalvoVan.Std.Interop.JalvoVan.SmApplic;
    using JalvoVan.Std.Interop.JalvoVan.SmartServerHook;
    using System;
    using System.Windows.Forms;
    using JalvoVan.Solutions.PLMDB;
    internal class PartListStarter : StandardReportStarter
    {
        public PartListStarter(Form formToOpen, string sLanguageID) : base(formToOpen, sLanguageID)
        {
        }

        public void Perform(ISmSession smSession, Interop.JalvoVan.SmRecList.ISmRecordList smRecListIn)
        {
            try
            {
                base.PLMDBHook =new PartList(smSession, smRecListIn); 
                base.Perform();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
