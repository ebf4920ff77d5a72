/*
 * COM-visible cursor over a foreign key's column pairs, advanced with MoveNext and restarted with
 * Reset.
 */
using System;
using System.Runtime.InteropServices;

namespace JalvoVan.Std.ReportConnector.OleDbProvider {
    [ComVisible(true)]
    [Guid("12418AD0-F398-4674-B031-ED0821569AF1")]
    public interface IForeignKeyAttributes {
        IForeignKeyRow Current { get; }
        bool MoveNext();
        void Reset();
    }
}
