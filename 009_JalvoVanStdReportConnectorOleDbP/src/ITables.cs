/*
 * COM-visible cursor over tables or views that is iterated with MoveNext and Reset and also
 * exposes a Prefix string.
 */
using System;
using System.Runtime.InteropServices;
namespace JalvoVan.Std.ReportConnector.OleDbProvider {
    [ComVisible(true)]
    [Guid("50FB748C-1E81-428b-A04A-2798B2C563FE")]
    public interface ITables {
        ITable Current { get; }
        bool MoveNext();
        void Reset();
        string Prefix { get; }
    }
}
