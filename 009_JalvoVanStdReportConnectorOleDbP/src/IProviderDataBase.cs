/*
 * COM-visible database identity made of a database name and a replica identifier, both marshalled
 * as BSTR strings.
 */
using System;
using System.Runtime.InteropServices;

namespace JalvoVan.Std.ReportConnector.OleDbProvider
{
    [Guid("732595B4-5B9E-4af9-9540-1E42F3730409")]
    [ComVisible(true)]
    public struct IProviderDataBase
    {
        [MarshalAs(UnmanagedType.BStr)]
        public string DataBaseName;
        [MarshalAs(UnmanagedType.BStr)]
        public string ReplicaIdName;
    }
}
