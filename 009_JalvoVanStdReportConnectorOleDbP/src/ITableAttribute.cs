/*
 * COM-visible pairing of a table name with one of that table's column attributes.
 */
using System;
using System.Runtime.InteropServices;

namespace JalvoVan.Std.ReportConnector.OleDbProvider {
    [ComVisible(true)]
    [Guid("383571AE-1376-42c5-8B25-26C90E16B80A")]
    public interface ITableAttribute {
        string TableName { get; }
        IProviderAttribute Attribute { get; }
    }
}
