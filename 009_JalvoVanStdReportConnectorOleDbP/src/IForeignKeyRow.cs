/*
 * COM-visible pair of linked columns in a foreign key: the attribute on the primary side and its
 * counterpart on the foreign side.
 */
using System;
using System.Runtime.InteropServices;

namespace JalvoVan.Std.ReportConnector.OleDbProvider { 
    [ComVisible(true)]
    [Guid("6D00683E-B5D3-46f3-89B0-D86ED5C1C8D7")]
    public interface IForeignKeyRow {
        IProviderAttribute PrimaryAttribute { get; }
        IProviderAttribute ForeignAttribute { get; }
    }
}
