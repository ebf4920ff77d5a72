using System.Runtime.InteropServices;
////used in provider API
namespace JalvoVan.Std.ReportConnector.OleDbProvider {
    [ComVisible(true)]
    public struct strctTable {
        public string TableName;
        public string TableGuid;
    }
}
