/*
 * COM-visible entry point that runs the related-ECRs-in-BOM report for a session and its selected
 * records. It creates the report form with the session's home directory, wraps it in a
 * RelatedECRsInBOMStarter set to language "en", and calls Perform, which assigns the
 * RelatedECRsInBOM hook before the base Perform runs. Exceptions from this are shown through
 * Utils.DisplayError and turned into ErrorCodeEnum.Fail, so the COM caller gets a status code
 * instead.
 */
using System;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Runtime.InteropServices;

using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Interop.JalvoVan.SmartServerHook;
using JalvoVan.Solutions.PLMDB;
using JalvoVan.Solutions.PLMDB.GUI.Windows;

namespace JalvoVan.Std.Reports.GUI.Windows
{
    /// <summary>
    /// The fixed Guid gives COM clients a stable class identity.
    /// </summary>
    [ComVisible(true), Guid("333417F7-2F52-4830-8B9E-068C0961E832")]
    public class RelatedECRsInBOMUI : IRelatedECRsInBOMUI
    {
        #region Values

        #endregion
        #region constructor
        public RelatedECRsInBOMUI()
        {
            
        }
        #endregion

        #region Functions

        /// <summary>
        /// Main function
        /// </summary>
        /// <param name="smSession">JalvoVan session object.</param>
        /// <param name="smRecListIn">The records of the selected items.</param>
        /// <returns>Return success or failure</returns>
        [ComVisible(true)]
        public ErrorCodeEnum RelatedECRsInBOMReport(ISmSession smSession, ISmRecordList smRecListIn)
        {

            RelatedECRsInBOMStarter starter = null;
            try
            {
                // The language ID is fixed at "en" here; it does not come from the session.
                starter = new RelatedECRsInBOMStarter(new RelatedECRsInBOMForm(smSession.Config.HomeDirectory), "en");
                starter.Perform(smSession, smRecListIn);
            }
            catch (Exception ex)
            {
                Utils.DisplayError(smSession, ex);
                // The error has already been shown to the user, so only the status goes back to
                // the caller.
                return ErrorCodeEnum.Fail;
            }
            return ErrorCodeEnum.Success;
        }
        #endregion
        #region CLASS TYPES

        #endregion
    }
}
