/*
 * Numbers the operations that IsOperationAllowed checks, 1 to 7, as they are passed over COM; the
 * default value 0 names none of them.
 */
namespace JalvoVan.Std.Interop.JalvoVan.SmCad
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("E496629E-F05D-40D6-AA08-3A49034352E7")]
    public enum CadInterfaceOperationEnum
    {
        cioSave = 1,
        cioCheckOut = 2,
        cioCheckIn = 3,
        cioRelease = 4,
        cioNewRelease = 5,
        cioObsolete = 6,
        cioTransferOwnership = 7
    }
}
