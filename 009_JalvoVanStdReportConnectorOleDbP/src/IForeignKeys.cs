/*
 * COM-visible cursor over foreign keys that is iterated with MoveNext and Reset and also exposes a
 * Prefix string.
 */
using System;
using System.Runtime.InteropServices;

namespace JalvoVan.Std.ReportConnector.OleDbProvider {
    [ComVisible(true)]
    [Guid("99A73906-9C97-4333-ABC7-78C7BA20A182")]
    public interface IForeignKeys {
        IForeignKey Current { get; }
        bool MoveNext();
        void Reset();
        string Prefix { get; }
    }
}
