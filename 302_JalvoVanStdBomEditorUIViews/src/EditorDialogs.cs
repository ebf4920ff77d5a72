/*
 * Two dialogs that turn their controls' changes into the presenter's events. The find dialog
 * raises an event for each edit of the value, column or flags, and raises OnFindItemRequest when
 * "Find Next" is pressed; the presenter fills it through SetAttributesNames, SetValueToFind and
 * EnableFindRequests. The replace part dialog is shown modally by ShowModal, which preselects the
 * option from an IReplacePartOptions, writes the user's choice back on OK, and reports the "do not
 * show" box through its own event.
 */
using System.Collections;
using System.Windows.Forms;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI
{
    /// <summary>The find dialog: a value, the column to look in (none: all), match case / whole words, and "Find Next"; it stays open.</summary>
    public class FindItemUI : Form, IFindItemUI
    {
        private readonly TextBox txtValue = new TextBox { Name = "txtValue", Top = 10, Left = 10, Width = 260 };
        private readonly ComboBox cmbAttribute = new ComboBox { Name = "cmbAttribute", Top = 40, Left = 10, Width = 260, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly CheckBox chkMatchCase = new CheckBox { Name = "chkMatchCase", Text = "Match case", Top = 70, Left = 10 };
        private readonly CheckBox chkWholeWords = new CheckBox { Name = "chkWholeWords", Text = "Match whole words", Top = 70, Left = 130, Width = 140 };
        private readonly Button btnFind = new Button { Name = "btnFind", Text = "Find Next", Top = 100, Left = 190 };

        public event SelectedAttributeChangedEventHandler OnSelectedAttributeChanged;
        public event SearchCriteriaChangedEventHandler OnSearchCriteriaChanged { add { } remove { } }
        public event MatchCaseFlagChangedEventHandler OnMatchCaseFlagChanged;
        public event ValueToFindChangedEventHandler OnValueToFindChanged;
        public event MatchWholeWordsFlagChangedEventHandler OnMatchWholeWordsFlagChanged;
        public event VisiblePartsOnlyFlagChangedEventHandler OnVisiblePartsOnlyFlagChanged { add { } remove { } }
        public event FindItemRequestEventHandler OnFindItemRequest;
        public event SearchInCurrentBranchFlagChangedEventHandler OnSearchInCurrentBranchFlagChanged { add { } remove { } }

        public FindItemUI()
        {
            Text = "Find";
            Width = 300; Height = 170;
            // TextChanged also fires when SetValueToFind puts in a different text, so the
            // presenter hears its own changes as well as the user's.
            txtValue.TextChanged += (s, e) => { if (OnValueToFindChanged != null) OnValueToFindChanged(txtValue.Text); };
            cmbAttribute.SelectedIndexChanged += (s, e) => { if (OnSelectedAttributeChanged != null) OnSelectedAttributeChanged((string)cmbAttribute.SelectedItem); };
            chkMatchCase.CheckedChanged += (s, e) => { if (OnMatchCaseFlagChanged != null) OnMatchCaseFlagChanged(chkMatchCase.Checked); };
            chkWholeWords.CheckedChanged += (s, e) => { if (OnMatchWholeWordsFlagChanged != null) OnMatchWholeWordsFlagChanged(chkWholeWords.Checked); };
            btnFind.Click += (s, e) => { if (OnFindItemRequest != null) OnFindItemRequest(); };
            // Enter anywhere in the form clicks "Find Next".
            AcceptButton = btnFind;
            Controls.AddRange(new Control[] { txtValue, cmbAttribute, chkMatchCase, chkWholeWords, btnFind });
            // A close by the user is cancelled, so the same form and its entries stay alive for
            // the next ShowSessionDialog. Hide runs on every close reason, and closes for any
            // other reason go ahead.
            FormClosing += (s, e) => { e.Cancel = e.CloseReason == CloseReason.UserClosing; Hide(); };
        }

        public void SetAttributesNames(ICollection attributesNames)
        {
            cmbAttribute.Items.Clear();
            // An empty entry goes first, so the list offers the no-column choice even when no
            // names are given; picking it raises OnSelectedAttributeChanged with an empty string.
            cmbAttribute.Items.Add(string.Empty);
            foreach (string name in attributesNames) cmbAttribute.Items.Add(name);
        }

        public void SetSearchCriteria(ICollection searchCriteria) { }
        public void SelectSearchCriteria(object criteria) { }
        /// <summary>
        /// Show, not ShowDialog, keeps the dialog modeless; Activate brings an already open dialog
        /// to the front.
        /// </summary>
        public void ShowSessionDialog() { Show(); Activate(); }
        public void EnableFindRequests(bool enableFindRequests) { btnFind.Enabled = enableFindRequests; }
        public void SetValueToFind(string valueToFind) { txtValue.Text = valueToFind; }
    }

    /// <summary>The replace part dialog: replace the selected link only or every occurrence, and whether to ask again.</summary>
    public class ReplacePartDialogUI : Form, IReplacePartDialogUI
    {
        private readonly RadioButton rbSelectedLink = new RadioButton { Name = "rbSelectedLink", Text = "Replace the selected link only", Top = 10, Left = 10, Width = 260 };
        private readonly RadioButton rbAllOccurrences = new RadioButton { Name = "rbAllOccurrences", Text = "Replace all occurrences", Top = 35, Left = 10, Width = 260 };
        private readonly CheckBox chkDoNotShow = new CheckBox { Name = "chkDoNotShow", Text = "Do not show this dialog again", Top = 65, Left = 10, Width = 260 };
        /// <summary>
        /// With a DialogResult set, the button closes the modal dialog and ShowDialog returns that
        /// result.
        /// </summary>
        private readonly Button btnOk = new Button { Name = "btnOk", Text = "OK", Top = 95, Left = 110, DialogResult = DialogResult.OK };
        private readonly Button btnCancel = new Button { Name = "btnCancel", Text = "Cancel", Top = 95, Left = 195, DialogResult = DialogResult.Cancel };

        public event FlagShowReplacePartDialogNextTimeEventHandler OnShowNextTimeFlagChanged;

        public ReplacePartDialogUI()
        {
            Text = "Replace Part";
            Width = 300; Height = 165;
            AcceptButton = btnOk; CancelButton = btnCancel;
            // CheckedChanged fires only when the value changes, which includes a change made
            // through SetDoNotShowNextTimeOption.
            chkDoNotShow.CheckedChanged += (s, e) => { if (OnShowNextTimeFlagChanged != null) OnShowNextTimeFlagChanged(chkDoNotShow.Checked); };
            Controls.AddRange(new Control[] { rbSelectedLink, rbAllOccurrences, chkDoNotShow, btnOk, btnCancel });
        }

        /// <summary>
        /// Any result but OK (Cancel, Esc or the close box) returns false and leaves options as it
        /// was. Example: options is ReplaceSelectedLinkOnly, the user picks "Replace all
        /// occurrences" and presses OK, so SelectedOption becomes ReplaceAllOccurences and the
        /// result is true.
        /// </summary>
        public bool ShowModal(IReplacePartOptions options)
        {
            (options.SelectedOption == ReplacePartOptionsEnum.ReplaceAllOccurences ? rbAllOccurrences : rbSelectedLink).Checked = true;
            if (ShowDialog() != DialogResult.OK) return false;
            options.SelectedOption = rbAllOccurrences.Checked ? ReplacePartOptionsEnum.ReplaceAllOccurences : ReplacePartOptionsEnum.ReplaceSelectedLinkOnly;
            return true;
        }

        public void SetDoNotShowNextTimeOption(bool toggle)
        {
            chkDoNotShow.Checked = toggle;
        }
    }
}
