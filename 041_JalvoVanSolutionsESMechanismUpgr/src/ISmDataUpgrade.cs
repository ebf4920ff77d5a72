/*
 * Declares a COM-visible dual interface with a single Execute call that takes an ISmSession and
 * returns a warning message through an out parameter.
 */
using System.Runtime.InteropServices;

using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Solutions.ESMechanismUpgrade
{
    [ComVisible(true)]
    [Guid("E0B2E186-9062-45a9-9FD9-8D8D7F027DCB")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISmDataUpgrade
    {
        [ComVisible(true)]
        void Execute(ISmSession smSession, out string warningMessage);
    }
}
