/*
 * Names five comparison outcomes, numbered implicitly from 0 (less than) to 4 (not comparable).
 */
using System.Runtime.InteropServices;

namespace JalvoVan.Std.Interop.Microsoft.ADODB
{
    [Guid("00000545-0000-0010-8000-00AA006D2EA4")]
    public enum CompareEnum
    {
        adCompareLessThan,
        adCompareEqual,
        adCompareGreaterThan,
        adCompareNotEqual,
        adCompareNotComparable,
    }
}
