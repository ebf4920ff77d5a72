/*
 * COM-visible entry point for the part list report. It opens a PartListForm rooted at the session
 * configuration's home directory and runs it in English through PartListStarter. It returns OK, or
 * shows any exception and returns EC_FAIL.
 */
namespace JalvoVan.Std.Reports.GUI.Windows
{
    using System;
    using System.Runtime.InteropServices;
    using JalvoVan.Solutions.PLMDB;
    using JalvoVan.Std.Interop.JalvoVan.SmApplic;
    using JalvoVan.Std.Interop.JalvoVan.SmartServerHook;

    [ComVisible(true), Guid("626FC337-7C2B-4442-9FD8-B89006A304D8")]
    public class PartListUI : IPartListUI
    {
        [ComVisible(true)]
        public ErrorCodeEnum PartListReport(ISmSession smSession, Interop.JalvoVan.SmRecList.ISmRecordList smRecListIn)
        {
            try
            {
                // If Config is not an ISmConfig, the cast yields null and the resulting exception
                // is handled by the catch below.
                PartListStarter s = new PartListStarter(new PartListForm((smSession.Config as ISmConfig).HomeDirectory), "en");
                s.Perform(smSession, smRecListIn);
            }
            catch (Exception ex)
            {
                Utils.DisplayError(smSession, ex);
                return ErrorCodeEnum.EC_FAIL;
            }
            return ErrorCodeEnum.OK;
        }
    }
}
