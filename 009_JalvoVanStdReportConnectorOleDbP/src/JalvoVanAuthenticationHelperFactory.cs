/*
 * Builds authentication objects for a data source. CreateAuthenticationHelper makes a fresh
 * AuthenticationHelper, and GetProtocol reports a fixed protocol whatever the input.
 * CreateAuthenticationData gets a new helper and passes it the source's database identity and
 * credentials.
 */
using JalvoVan.Std.SessionManagement.Authentication;
using JalvoVan.Std.SessionManagement.Authentication.Data;
using JalvoVan.Std.SessionManagement.Authentication.Modules;
using Jalvovan.Std.Foundation.DataProvider;
using System.Runtime.InteropServices;

namespace JalvoVan.Std.ReportConnector.OleDbProvider
{
    [ComVisible(false)]
    public class JalvoVanAuthenticationHelperFactory : IAuthenticationHelperFactory, IAuthenticationFactory
    {
        /// <summary>
        /// Returns a new instance on each call; no helper is cached or shared.
        /// </summary>
        public IAuthenticationHelper CreateAuthenticationHelper()
        {
            return new AuthenticationHelper();
        }

        /// <summary>
        /// The argument is ignored, so the result is always the protocol constant of
        /// JalvoVanAuthenticationData.
        /// </summary>
        public string GetProtocol(DataSourceData piAuthenticationData)
        {
            return JalvoVanAuthenticationData.Protocol;
        }

        /// <summary>The data source's PLM user on its database (replica identifier, else name).</summary>
        public IAuthenticationData CreateAuthenticationData(DataSourceData piAuthenticationData)
        {
            DataBase dataBase = piAuthenticationData.DataBase;
            // A null or empty ReplicaIdName falls back to DataBaseName. For example, replica ""
            // with name "Sales" yields "Sales", while replica "R1" yields "R1".
            return CreateAuthenticationHelper().CreateJalvoVanAuthenticationData(string.IsNullOrEmpty(dataBase.ReplicaIdName) ? dataBase.DataBaseName : dataBase.ReplicaIdName, piAuthenticationData.UserName, piAuthenticationData.Password);
        }
    }
}
