/*
 * Declares a dual COM interface holding only the file-catalog and file-id calls, under the same
 * DispIds (60, 62, 63, 64) that ISmCADInterface uses.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace JalvoVan.Std.Interop.JalvoVan.SmCad{
    /// <summary>
    /// There is no InterfaceType attribute, so the runtime treats this interface as dual and calls
    /// it through the vtable. The member order must therefore match the server's slots.
    /// </summary>
    [ComImport]
    [Guid("E985FCC8-81B1-4042-A2CE-1E932A5C1C93")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible)]
    public interface ISmCADInterfaceRaw {

        [DispId(60)]
        [return: MarshalAs(UnmanagedType.I2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        short UpdateFileIdByFullPath([In] [MarshalAs(UnmanagedType.BStr)] string FullPath, [In] [MarshalAs(UnmanagedType.BStr)] string NewFileId);

        [DispId(62)]
        [return: MarshalAs(UnmanagedType.I2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        short FileCatalogRegsiterFile([In] [MarshalAs(UnmanagedType.BStr)] string FullPath);

        [DispId(63)]
        [return: MarshalAs(UnmanagedType.I2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        short IsFileExistsInFileCatalog([In] [MarshalAs(UnmanagedType.BStr)] string FullPath);

        [DispId(64)]
        [return: MarshalAs(UnmanagedType.I2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        short FileCatalogSetState([In] [MarshalAs(UnmanagedType.BStr)] string FullPath, [In] bool StateEditable);
    }
}
