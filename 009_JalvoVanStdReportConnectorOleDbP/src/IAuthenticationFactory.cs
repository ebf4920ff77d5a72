/*
 * Factory contract, hidden from COM, that turns a data source's authentication data into a
 * protocol name and an authentication object.
 */
using System;
using JalvoVan.Std.SessionManagement.Authentication;
using Jalvovan.Std.Foundation.DataProvider;

namespace JalvoVan.Std.ReportConnector.OleDbProvider {
    [System.Runtime.InteropServices.ComVisible(false)]
    public interface IAuthenticationFactory {
        String GetProtocol(DataSourceData piAuthenticationData);
        IAuthenticationData CreateAuthenticationData(DataSourceData piAuthenticationData);
    }
}
