/*
 * Defines a view contract for a desktop-destination flag: callers set it, and user changes arrive
 * through an event.
 */
namespace JalvoVan.Std.Bom.Copy.Interfaces
{
    public delegate void DesktopDestinationSelected(bool selected);
    public interface ISelectDesktopDestinationEditorUI
    {
        event DesktopDestinationSelected userChangedDesktopDestination;

        void SetDesktopDestination(bool select);
    }
}
