/*
 * Shows a modal replace-part dialog over an editable options object built from the given storage,
 * applying the edits when the dialog returns true and cancelling them otherwise. The dialog's
 * flag-changed event sets a field that makes later Show calls skip the dialog and return true.
 * ReplacePartOption reads the selected option of that editable object.
 */
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    public class ReplacePartDialogUILogic : IReplacePartDialogUILogic
    {
        private readonly IReplacePartDialogUI replacePartDialogUI;
        private IEditableReplacePartOptions editableReplacePartOptions;
        /// <summary>
        /// Set only by the dialog's flag-changed event; it starts false and nothing in this class
        /// resets it.
        /// </summary>
        private bool doNotShowNextTime;

        public ReplacePartDialogUILogic(IReplacePartDialogUI replacePartDialogUI, IReplacePartOptionsStorage replacePartOptionsStorage)
        {
            this.replacePartDialogUI = replacePartDialogUI;
            this.replacePartDialogUI.SetDoNotShowNextTimeOption(false);
            this.replacePartDialogUI.OnShowNextTimeFlagChanged += replacePartDialogUI_OnShowNextTimeFlagChanged;

            editableReplacePartOptions = new EditableReplacePartOptions(replacePartOptionsStorage);
        }

        public ReplacePartOptionsEnum ReplacePartOption
        {
            get
            {
                return editableReplacePartOptions.SelectedOption;
            }
        }

        public bool Show()
        {
            if(!doNotShowNextTime)
            {
                // Refresh is called before every showing, and exactly one of ApplyChanges or
                // CancelChanges is called afterwards, depending on the dialog's result.
                editableReplacePartOptions.Refresh();
                bool result = replacePartDialogUI.ShowModal(editableReplacePartOptions);
                if(result)
                {
                    editableReplacePartOptions.ApplyChanges();
                }
                else
                {
                    editableReplacePartOptions.CancelChanges();
                }
                return result;
            }
            // With the flag set, no dialog appears and the caller proceeds as if it was confirmed,
            // using whatever option the editable object already holds.
            return true;
        }

        void replacePartDialogUI_OnShowNextTimeFlagChanged(bool toggle)
        {
            doNotShowNextTime = toggle;
        }
    }
}
