/*
 * View for building a copy mapper: the logic fills the source and target attribute lists, and the
 * view reports each choice as an integer index.
 */
namespace JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces
{
    public interface ICopyMapperEditorUI
    {
        event ChosenAttributeChangedEventHandler OnChosenSourceAttributeChanged;

        event ChosenAttributeChangedEventHandler OnChosenTargetAttributeChanged;

        void SetSourceAttributes(string[] attributes);

        void SetTargetAttributes(string[] attributes);

        void Open();

        void ClearContent();
    }
}
