/*
 * Declares access to the display filter panel, a filter visibility toggle, and the editor's shown
 * and destruction events.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    public interface IBomEditorUI
    {
        IFilterPanelUI GetDisplayFilterUI();

        bool ShowFilters { get; set; }

        event ShowEventHandler OnBomEditorShown;
        event ClosingEventHandler OnBomEditorDestruction;
    }
}
