/*
 * Options for connecting: -1 leaves the option unspecified, and 16 asks for an asynchronous
 * connect.
 */
using System.Runtime.InteropServices;

namespace JalvoVan.Std.Interop.Microsoft.ADODB
{
    [Guid("00000541-0000-0010-8000-00AA006D2EA4")]
    public enum ConnectOptionEnum
    {
        [TypeLibVar(64)]
        adConnectUnspecified = -1,
        adAsyncConnect = 16,
    }
}
