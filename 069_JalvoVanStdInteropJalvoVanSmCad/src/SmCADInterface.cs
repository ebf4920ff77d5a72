/*
 * Defines the operation codes that IsOperationAllowed accepts, and SmCADInterface, an interface
 * that combines the event and raw interfaces and that the coclass implements.
 */
using System.Runtime.CompilerServices;

namespace JalvoVan.Std.Interop.JalvoVan.SmCad
{
    public enum CadInterfaceOperationEnum
    {
        /// <summary>
        /// cioSave is 1 and each later name counts up by one, so cioTransferOwnership is 7.
        /// tagCadInterfaceOperationEnum repeats the same values.
        /// </summary>
        cioSave = 1,
        cioCheckOut,
        cioCheckIn,
        cioRelease,
        cioNewRelease,
        cioObsolete,
        cioTransferOwnership
    };

    public enum tagCadInterfaceOperationEnum : int
    {
        cioSave = 1,
        cioCheckOut,
        cioCheckIn,
        cioRelease,
        cioNewRelease,
        cioObsolete,
        cioTransferOwnership
    };

    // Definitions of derived interface:

    public interface SmCADInterface : ISmCADInterfaceEvents_Event, ISmCADInterfaceRaw
    {
    }

}
