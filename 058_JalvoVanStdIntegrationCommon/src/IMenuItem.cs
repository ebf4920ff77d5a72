/*
 * Describes a menu entry and its command; MenuItems holds nested entries and is the only settable
 * member.
 */
using System.Collections.Generic;

namespace JalvoVan.Std.Integration.Common
{
    public interface IMenuItem
    {
        string MniName { get; }
        string CmdName { get; }
        string CmdCaption { get; }
        bool IsSubMenu { get; }
        long CmdType { get; }
        List<IMenuItem> MenuItems { get; set; }
    }
}
