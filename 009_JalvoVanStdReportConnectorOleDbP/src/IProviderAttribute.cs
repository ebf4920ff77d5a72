/*
 * COM-visible metadata for one column: its name, its size, its type code from
 * ProviderAttributeTypes, and whether it belongs to the primary key.
 */
using System;
using System.Runtime.InteropServices;

namespace JalvoVan.Std.ReportConnector.OleDbProvider {
    [ComVisible(true)]
    [Guid("6F40A57F-7674-488d-8462-D3B0C9A81D26")]
    public interface IProviderAttribute {
        [ComVisible(true)]
        string Name { get; }
        int Size { get; }
        ProviderAttributeTypes Type { get; }
        bool IsPrimary { get; }
    }
}
