/*
 * Starter for the standard-items-in-BOM report. Perform stores a StandardItemsInBOM hook, built
 * from the session and selected records, in PLMDBHook. It then calls the parameterless base
 * Perform, so the hook is in place before that run starts.
 */
using System;

using System.Windows.Forms;

using System.Resources;


using DevExpress.XtraEditors;
using DevExpress.Utils;

using JalvoVan.Solutions.PLMDB;
using JalvoVan.Solutions.PLMDB.GUI.Windows;


using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;

using JalvoVan.Std.Interop.JalvoVan.SmartServerHook;
using DevExpress.Skins;

namespace JalvoVan.Std.Reports.GUI.Windows
{
    internal class StandardItemsInBOMStarter : StandardReportStarter
    {

        public StandardItemsInBOMStarter(System.Windows.Forms.Form formToOpen, string sLanguageID) : base(formToOpen, sLanguageID)
        {
        }

        /// <summary>
        /// Start.
        /// </summary>
        /// <param name="smSession">JalvoVan session object.</param>
        /// <param name="smRecListIn">The records of the selected items.</param>
        public void Perform(ISmSession smSession, ISmRecordList smRecListIn)
        {
            try
            {
                PLMDBHook = new StandardItemsInBOM(smSession, smRecListIn);
                Perform();
            }
            catch (Exception ex)
            {
                // Exceptions pass up to StandardItemsInBOMReportUI, which displays them and
                // returns Fail.
                throw ex;
            }
        }

    }
}
