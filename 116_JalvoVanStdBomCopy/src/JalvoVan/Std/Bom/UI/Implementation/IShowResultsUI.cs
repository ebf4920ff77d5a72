/*
 * Defines a view contract for a show-results option: callers set its visibility, enabled state and
 * value, and the view raises a parameterless event.
 */
namespace JalvoVan.Std.Bom.UI.Implementation
{
    public delegate void ShowResultsInBomEditorHandler();
    public interface IShowResultsUI
    {
        void SetShowResultsVisibilty(bool visibility);

        void SetShowResultsEnabling(bool isEnabled);

        void SetShowResultsValue(bool value);

        event ShowResultsInBomEditorHandler onShowResultsValueChanged;
    }
}
