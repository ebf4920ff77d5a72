// Stand-in for the OLE automation EXCEPINFO structure (stdole2.tlb) used by the PLM client's script host.
using System;
using System.Runtime.InteropServices;

namespace JalvoVan.Std.Interop.stdole2
{
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct EXCEPINFO
    {
        public ushort wCode;
        public ushort wReserved;
        [MarshalAs(UnmanagedType.BStr)] public string bstrSource;
        [MarshalAs(UnmanagedType.BStr)] public string bstrDescription;
        [MarshalAs(UnmanagedType.BStr)] public string bstrHelpFile;
        public uint dwHelpContext;
        public IntPtr pvReserved;
        public IntPtr pfnDeferredFillIn;
        public int scode;
    }
}
