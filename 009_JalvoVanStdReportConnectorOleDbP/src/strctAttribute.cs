using System.Runtime.InteropServices;

namespace JalvoVan.Std.ReportConnector.OleDbProvider {
    [ComVisible(true)]
    public struct strctAttribute {
        public string AttributeName;
        public string AttributeGuid;
        public short PrimaryKeyOrdinal;
        public bool IsContainedInPrimaryKey;
    }
}
