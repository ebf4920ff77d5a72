/*
 * Keeps the user's choice of how a part replacement is applied. It loads the choice from storage
 * and snapshots it, so a cancel can revert an unsaved selection and an apply writes to storage
 * only when the selection has changed.
 */
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    public class EditableReplacePartOptions : IEditableReplacePartOptions
    {
        private readonly IReplacePartOptionsStorage replacePartOptionsStorage;

        private ReplacePartOptionsEnum initialDefaultOption;

        private ReplacePartOptionsEnum selectedOption;

        public EditableReplacePartOptions(IReplacePartOptionsStorage replacePartOptionsStorage)
        {
            // This default is set before Restore, so it remains in effect if storage leaves the
            // selection unchanged.
            selectedOption = ReplacePartOptionsEnum.ReplaceSelectedLinkOnly;

            this.replacePartOptionsStorage = replacePartOptionsStorage;

            this.replacePartOptionsStorage.Restore(this);

            // Refresh calls Restore a second time and then takes the snapshot that CancelChanges
            // uses.
            Refresh();
        }

        private void PreserveInitialValues()
        {
            initialDefaultOption = selectedOption;
        }

        public void ApplyChanges()
        {
            // When the selection equals the snapshot, storage is not written.
            if (initialDefaultOption != selectedOption)
            {
                initialDefaultOption = selectedOption;
                replacePartOptionsStorage.Store(this);
            }
        }

        public void CancelChanges()
        {
            selectedOption = initialDefaultOption;
        }

        public ReplacePartOptionsEnum SelectedOption
        {
            set { selectedOption = value; }
            get { return selectedOption; }
        }

        /// <summary>
        /// Reloads the selection from storage and re-snapshots it, which discards any unapplied
        /// selection.
        /// </summary>
        public void Refresh()
        {
            replacePartOptionsStorage.Restore(this);
            PreserveInitialValues();
        }
    }
}
