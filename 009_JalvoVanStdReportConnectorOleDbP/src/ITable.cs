/*
 * COM-visible description of a table or view: its name and a cursor over its column attributes.
 */
using System;
using System.Runtime.InteropServices;

namespace JalvoVan.Std.ReportConnector.OleDbProvider {
    [ComVisible(true)]
    [Guid("547552C5-841D-4ef5-9449-04D2D8C319F6")]
    public interface ITable {
        string TableName { get; } //schemeElementName
        IAttributes Attributes { get; } //IProviderAttribute 
    }
}
