/*
 * Contract, hidden from COM, for producing authentication helper instances on demand.
 */
using JalvoVan.Std.SessionManagement.Authentication.Modules;

namespace JalvoVan.Std.ReportConnector.OleDbProvider
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public interface IAuthenticationHelperFactory
    {
        IAuthenticationHelper CreateAuthenticationHelper();
    }
}
