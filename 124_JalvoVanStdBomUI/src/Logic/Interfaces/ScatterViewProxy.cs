/*
 * Delegate for mouse-move handling; handlers can set the ref isAllowed flag.
 */
using System.Drawing;

namespace JalvoVan.Std.Bom.UI.Logic.Interfaces
{
    public delegate void MouseMoveEventHandler(Point p, object hitInfoType, ref bool isAllowed);
}
