/*
 * Starts the item related information report. Perform wraps the session and input record list in
 * an ItemRelatedInformation hook, stores it in PLMDBHook, then runs the base Perform, which needs
 * that hook set first.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using JalvoVan.Solutions.PLMDB;
using JalvoVan.Solutions.PLMDB.GUI.Windows;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;

namespace JalvoVan.Std.Reports.GUI.Windows
{
    internal class ItemRelatedInformationStarter : StandardReportStarter
    {
        /// <summary>
        /// The form and language ID are passed unchanged to the base starter.
        /// </summary>
        public ItemRelatedInformationStarter(Form formToOpen, String sLanguageID):base(formToOpen,sLanguageID)
        {
        }
        public void Perform(ISmSession smSession, ISmRecordList smRecListIn)
        {
            try
            {   
                //Pass the starter objects to the hook
                this.PLMDBHook = new ItemRelatedInformation(smSession, smRecListIn);
                //Call the base Perform() method.
                Perform();
            }
            catch (Exception exc) { throw exc; }
        }
    }
}
