/*
 * COM-visible forward cursor over query results: MoveNext advances to the next row, and
 * GetCurrentRecord exposes that row's fields.
 */
using System;
using System.Runtime.InteropServices;

namespace JalvoVan.Std.ReportConnector.OleDbProvider {
    [ComVisible(true)]
    [Guid("4C3BEFBE-A998-421f-945B-06B294D2DD68")]
    public interface ISmartOleDataReader {
        ISmartOleRecord GetCurrentRecord();
        void Reset();
        bool MoveNext();
    }
}
