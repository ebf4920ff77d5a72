/*
 * COM-visible cursor over provider attributes: call MoveNext before reading Current, and call
 * Reset to start over.
 */
using System;
using System.Runtime.InteropServices;

namespace JalvoVan.Std.ReportConnector.OleDbProvider {
    [ComVisible(true)]
    [Guid("99A73906-9C97-4333-ABC7-78C7BA20A181")]
    public interface IAttributes {
        IProviderAttribute Current { get; }
        bool MoveNext();
        void Reset();
    }
}
