/*
 * P/Invoke declarations for the error handler in smtdm32.dll: clearing and reading its error
 * buffer and switching between display and buffer mode. DataModelDBLayer passes IntPtr.Zero for
 * every nullPointer argument.
 */
using System;
using System.Runtime.InteropServices;

namespace Jalvovan.Std.Applications.DataModelDesign.DBLayer
{
    internal static class NativeMethods
    {
        [DllImport("smtdm32.dll", EntryPoint = "ERHNDL_ClearErrorBuffer")]
        internal static extern void ERHNDL_ClearErrorBuffer();

        [DllImport("smtdm32.dll", EntryPoint = "ERHNDL_GetErrorBufferAsPChar")]
        internal static extern void ERHNDL_GetErrorBufferAsPChar(IntPtr nullPointer, out string ErrorMessage);

        /// <summary>
        /// The flag is marshaled as a one-byte value.
        /// </summary>
        [DllImport("smtdm32.dll", EntryPoint = "ERHNDL_GetErrDsplMode")]
        internal static extern void ERHNDL_GetErrDsplMode(IntPtr nullPointer, [MarshalAs(UnmanagedType.U1)] out bool isErrDsplMode);

        [DllImport("smtdm32.dll", EntryPoint = "ERHNDL_SetErrBufferMode")]
        internal static extern void ERHNDL_SetErrBufferMode(IntPtr nullPointer);

        [DllImport("smtdm32.dll", EntryPoint = "ERHNDL_SetErrDsplMode")]
        internal static extern void ERHNDL_SetErrDsplMode(IntPtr nullPointer);
    }
}
