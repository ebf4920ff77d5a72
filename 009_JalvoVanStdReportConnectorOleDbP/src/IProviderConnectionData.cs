/*
 * Connection settings passed across COM: user name and password marshalled as BSTRs, the target
 * database, a server mode flag, and a difference from UTC in minutes.
 */
using System;
using System.Runtime.InteropServices;

namespace JalvoVan.Std.ReportConnector.OleDbProvider {
    [ComVisible(true)]
    [Guid("9F2EC482-52EF-4f8f-AF33-6A29D0A1F8A8")]
    public struct IProviderConnectionData {
        [MarshalAs(UnmanagedType.BStr)]
        public string UserName;
        [MarshalAs(UnmanagedType.BStr)]
        public string Password;
        public IProviderDataBase DataBase;
        public bool ServerMode;
        public int MinDifferenceFromUTC;
    }
}
