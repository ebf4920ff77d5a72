/*
 * Exposes the ECR information report to COM callers. ECRInformationReport creates an
 * ECRInformationForm for the session's home directory and runs it through an ECRInformationStarter
 * with language "en" for the given records. Any exception is displayed through the session and
 * returned as smcUIError, otherwise smcOK. Its constructor does no skin or visual style setup.
 */
using System;
using System.Runtime.InteropServices;
using System.Resources;
using JalvoVan.Std.Interop.JalvoVan.SmartServerHook;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using System.Windows.Forms;

namespace JalvoVan.Std.Reports.GUI.Windows
{
    [ComVisible(true), GuidAttribute("0D0C3421-ADDB-4cb8-BF73-97D127253DF6")]
    public class ECRInformationUI : IECRInformationUI
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ECRInformationUI"/> class.
        /// </summary>
        public ECRInformationUI()
        {
        }
        #endregion

        #region Public methods

        [ComVisible(true)]
        public ErrorCodeEnum ECRInformationReport(ISmSession smSession, ISmRecordList smRecListIn)
        {
            ECRInformationStarter starterInstance = null;
            try
            {
				starterInstance = new ECRInformationStarter(new ECRInformationForm(smSession.Config.HomeDirectory), "en");
                starterInstance.Perform(smSession, smRecListIn);
            }
            catch (Exception exc)
            {
                JalvoVan.Solutions.PLMDB.Utils.DisplayError(smSession, exc);
                return ErrorCodeEnum.smcUIError;
            }

            return ErrorCodeEnum.smcOK;
        }
        #endregion

    }
}
