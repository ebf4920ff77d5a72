/*
 * Declares handler signatures for cancelling column dragging and ending it at a Point.
 */
using System.Drawing;

namespace JalvoVan.Std.Bom.UI.Logic.Interfaces
{
    public delegate void CancelColumnDraggingEventHandler
    (
    );
    public delegate void EndColumnDraggingEventHandler
    (
    Point p, object targetHitInfoType
    );
}
