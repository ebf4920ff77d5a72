using JalvoVan.Std.SessionManagement.Authentication.Modules;
using System.Runtime.InteropServices;

namespace JalvoVan.Std.ReportConnector.OleDbProvider
{
    [ComVisible(false)]
    public class JalvoVanAuthenticationHelperFactory : IAuthenticationHelperFactory
    {
        /// <summary>
        /// Each call returns a new helper, so callers never share helper state.
        /// </summary>
        public IAuthenticationHelper CreateAuthenticationHelper()
        {
            return new AuthenticationHelper();
        }
    }
}
