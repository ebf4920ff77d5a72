/*
 * Declares the COM outcome-event interface that a transaction's connection point calls on commit,
 * abort, heuristic decision or in-doubt state.
 */
using System;

using System.Runtime.InteropServices;

namespace com.quavanex.catjsystem.catjsytransaction
{
[ComImport, Guid("3A6AD9E2-23B9-11cf-AD60-00AA00A74CCD"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
 public interface ITransactionOutcomeEvents
{
    /// <summary>
    /// PreserveSig keeps the raw COM signatures, with no conversion of HRESULTs to exceptions.
    /// </summary>
    [System.Runtime.InteropServices.PreserveSig]
    void Committed(int fRetaining, IntPtr pNewUOW, int hr);
    [System.Runtime.InteropServices.PreserveSig]
    void Aborted(IntPtr pboidReason, int fRetaining, IntPtr pNewUOW, int hr);
    [System.Runtime.InteropServices.PreserveSig]
    void HeuristicDecision(uint dwDecision, IntPtr pboidReason, int hr);
    [System.Runtime.InteropServices.PreserveSig]
    void Indoubt();
}
}
