/*
 * Describes an applet category by an integer ID, a name and an icon.
 */
using System.Drawing;

namespace JalvoVan.Std.Admin.Common
{
    public interface IAppletCategory
    {
        int ID { get; }
        string Name { get; }
        Icon Icon { get; }
    }
}
