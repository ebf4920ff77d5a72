/*
 * A read-only error record holding the object, signature number, message and continue-running
 * flag.
 */
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Solutions.ESMechanismUpgrade
{
    interface ISmEsUpgradeException
    {
        ISmObject OnObject { get; }
        int SignatureNumber { get; }
        bool ContinuedRunning { get; }
        string Message { get; }
    }
}
