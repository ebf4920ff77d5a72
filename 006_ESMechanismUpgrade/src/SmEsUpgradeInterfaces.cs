/*
 * Declares a COM-callable upgrade contract whose Execute returns a warning through an out string,
 * and an internal read-only contract exposing an object, a signature number, a continuation flag
 * and a message.
 */
using System;
using System.Runtime.InteropServices;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace ESMechanismUpgrade
{
    /// <summary>
    /// InterfaceIsDual lets COM clients call Execute either through the vtable or late-bound
    /// through IDispatch.
    /// </summary>
    [ComVisible(true)]
    [Guid("E0B2E186-9062-45a9-9FD9-8D8D7F027DCB")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISmDataUpgrade
    {
        [ComVisible(true)]
        void Execute(ISmSession smSession, out string warningMessage);
    }

    interface ISmEsUpgradeException
    {
        ISmObject OnObject { get; }
        int SignatureNumber { get; }
        bool ContinuedRunning { get; }
        string Message { get; }
    }
}
