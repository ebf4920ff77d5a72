/*
 * Prompting choices numbered from 1: adPromptComplete is 2, adPromptCompleteRequired is 3 and
 * adPromptNever is 4.
 */
using System.Runtime.InteropServices;

namespace JalvoVan.Std.Interop.Microsoft.ADODB
{
    [Guid("00000520-0000-0010-8000-00AA006D2EA4")]
    public enum ConnectPromptEnum
    {
        adPromptAlways = 1,
        adPromptComplete,
        adPromptCompleteRequired,
        adPromptNever,
    }
}
