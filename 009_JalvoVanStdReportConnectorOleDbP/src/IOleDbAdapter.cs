/*
 * COM-visible entry point of the provider. A client calls Connect with connection data and a
 * prompt mode. It can then list tables, views or foreign keys, or run or prepare SQL; each of
 * these returns a cursor. Disconnect ends the session.
 */
using System;
using System.Runtime.InteropServices;

namespace JalvoVan.Std.ReportConnector.OleDbProvider {
    [ComVisible(true)]
    [Guid("85DF1A47-A4CE-426e-8378-624861FF9E7C")]
    public interface IOleDbAdapter {
        [ComVisible(true)]
        ITables GetTables();
        [ComVisible(true)]
        ITables GetViews();
        [ComVisible(true)]
        IForeignKeys GetForeignKeys();
        [ComVisible(true)]
        ISmartOleDataReader RunCommand(string sql);
        [ComVisible(true)]
        ISmartOleDataReader Prepare(string sql);
        [ComVisible(true)]
        bool Connect(ref IProviderConnectionData connectionData, ePrompt prompt);
        [ComVisible(true)]
        void Disconnect();
    }
}
