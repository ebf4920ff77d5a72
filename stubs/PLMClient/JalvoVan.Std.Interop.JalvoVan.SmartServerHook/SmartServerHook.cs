// Stand-in for the PLM client (SmartServerHook type library): the result codes and the report hook
// interface that server-side add-ins implement and the client calls.
using System.Runtime.InteropServices;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;

namespace JalvoVan.Std.Interop.JalvoVan.SmartServerHook
{
    public enum ErrorCodeEnum
    {
        OK = 0, Success = 0, NoError = 0, smcOK = 0, ERR_SUCCESS = 0,
        Fail = 1, Error = 1, ERROR = 1, EC_FAIL = 1, ERR_OPERATION = 1,
        smcUIError = 2,
    }

    [Guid("6C3B2A10-0E4F-4D3A-9A51-7A2F1E0C5B11")]
    public interface IMultiLevelBOMReportUI
    {
        ErrorCodeEnum MultiLevelBOMReport(ISmSession smSession, ISmRecordList smRecListIn);
    }
}
