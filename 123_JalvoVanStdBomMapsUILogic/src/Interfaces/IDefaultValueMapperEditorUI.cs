/*
 * View for a default value mapper. It shows attribute names, reports the chosen index, hosts an
 * editor control and raises OnDefaultValueChanged.
 */
namespace JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces
{
    public interface IDefaultValueMapperEditorUI
    {
        event ChosenAttributeChangedEventHandler OnChosenAttributeChanged;

        event DefaultValueChangedEventHandler OnDefaultValueChanged;

        void SetAttributes(string[] attributes);

        void Open();

        void SetAttributeEditor(IEditorControlUI editorControlUI);

        void ClearContent();
    }
}
