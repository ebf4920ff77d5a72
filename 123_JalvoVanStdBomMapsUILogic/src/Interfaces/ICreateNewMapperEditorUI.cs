/*
 * Dialog for creating a mapper that hosts the copy, default value and sequence editor views. It
 * reports the chosen mapper type as a Type, raises apply or cancel, and can be disabled through
 * the write-only Disable property.
 */
namespace JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces
{
    public interface ICreateNewMapperEditorUI
    {
        event ChosenMapperTypeChangedEventHandler OnChosenMapperTypeChanged;

        event ApplyChangesEventHandler OnApplyChanges;

        event CancelChangesEventHandler OnCancelChanges;

        ICopyMapperEditorUI CopyMapperEditorUI
        {
            get;
        }

        IDefaultValueMapperEditorUI DefaultValueMapperEditorUI
        {
            get;
        }


        ISequenceMapperEditorUI SequenceMapperEditorUI
        {
            get;
        }

        bool Disable
        {
            set;
        }

        void SelectCopyMapperUI();

        void Open();

        void CloseEditor();
    }
}
