/*
 * COM-visible entry point for the standard-items-in-BOM report. The constructor turns on
 * DevExpress form skins, registers the skins in the assembly that holds JalvoVanStdUISkins, and
 * enables visual styles, before StandardItemsInBOMReport creates any form. That method builds the
 * form with the session's home directory, hands it to a StandardItemsInBOMStarter with language
 * "en" and runs it. It returns ErrorCodeEnum.Success, or shows any exception through
 * Utils.DisplayError and returns Fail.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Runtime.InteropServices;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Interop.JalvoVan.SmartServerHook;
using JalvoVan.Solutions.PLMDB;
using JalvoVan.Solutions.PLMDB.GUI.Windows;
using DevExpress.Skins;
using DevExpress.UserSkins;

namespace JalvoVan.Std.Reports.GUI.Windows
{
    [ComVisible(true), Guid("F59C249F-9390-45e9-ACE3-9CCD9C138AA0")]
    public class StandardItemsInBOMReportUI : IStandardItemsInBOMReportUI
    {
        #region Values
        #endregion
        #region constructor
        public StandardItemsInBOMReportUI()
        {
            SkinManager.EnableFormSkins();
            SkinManager.Default.RegisterAssembly(typeof(JalvoVanStdUISkins).Assembly);
            // Visual styles apply only to controls created after this call, so it runs in the
            // constructor, ahead of the form.
            Application.EnableVisualStyles();
        }
        #endregion
        #region Functions

        #endregion
        #region CLASS TYPES
        /// <summary>
        /// Main function
        /// </summary>
        /// <param name="smSession">JalvoVan session object.</param>
        /// <param name="smRecListIn">The records of the selected items.</param>
        /// <returns>Return success or failure</returns>
        [ComVisible(true)]
        public ErrorCodeEnum StandardItemsInBOMReport(ISmSession smSession, ISmRecordList smRecListIn)
        {
            try
            {
                // The language ID is fixed at "en" here.
                StandardItemsInBOMStarter starter = new StandardItemsInBOMStarter(new StandardItemsInBOMForm(smSession.Config.HomeDirectory), "en");
                starter.Perform(smSession, smRecListIn);
            }
            catch (Exception ex)
            {
                Utils.DisplayError(smSession, ex);
                // The error has already been shown, so the COM caller receives only the failure
                // code.
                return ErrorCodeEnum.Fail;
            }
            return ErrorCodeEnum.Success;
        }
        #endregion
    }
}
