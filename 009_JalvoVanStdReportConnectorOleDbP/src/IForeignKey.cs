/*
 * COM-visible description of one foreign key: the primary and foreign table names and a cursor
 * over its linked column pairs.
 */
using System;
using System.Runtime.InteropServices;

namespace JalvoVan.Std.ReportConnector.OleDbProvider {
    [ComVisible(true)]
    [Guid("07B88484-76C7-4e13-9CFB-208A7DB6A89C")]
    public interface IForeignKey {
        string PrimaryTableName { get; }
        string ForeignTableName { get; }
        IForeignKeyAttributes ForiegnKeyAttributes { get; }
    }
}
