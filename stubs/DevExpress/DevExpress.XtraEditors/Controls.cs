// Replacement for the commercial DevExpress.XtraEditors.Controls helper types: editor buttons, items,
// lookup columns, event arguments and the localizer of the editors' built-in captions.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Style3D }
    /// <summary>
    /// Only four button kinds exist in this stub, while DevExpress's ButtonPredefines also has
    /// kinds such as Close, Plus, Minus, Delete and Search, so code naming those will not compile
    /// against it.
    /// </summary>
    public enum ButtonPredefines { Ellipsis, Combo, SpinUp, SpinDown }
    public enum TextEditStyles { Standard, HideTextEditor }
    public enum StyleIndeterminate { Inactive, Grayed, Unchecked }
    public enum InplaceType { Standalone, TreeList }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; Visible = true; Enabled = true; }
        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; }
        public bool Visible { get; set; }
        public bool Enabled { get; set; }
        /// <summary>The glyph shown on the button face.</summary>
        public string Glyph
        {
            get
            {
                if (!string.IsNullOrEmpty(Caption)) return Caption;
                switch (Kind)
                {
                    case ButtonPredefines.Combo: case ButtonPredefines.SpinDown: return "\u25BE";
                    case ButtonPredefines.SpinUp: return "\u25B4";
                    default: return "...";
                }
            }
        }
    }

    public class EditorButtonCollection : Collection<EditorButton>
    {
        public event EventHandler Changed;
        public void AddRange(EditorButton[] buttons) { foreach (var b in buttons) Add(b); }
        protected override void InsertItem(int index, EditorButton item) { base.InsertItem(index, item); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(this, EventArgs.Empty); }
    }

    public class ComboBoxItemCollection : Collection<object>
    {
        public void AddRange(object[] items) { foreach (var i in items) Add(i); }
    }

    public class RadioGroupItem
    {
        public RadioGroupItem() { }
        public RadioGroupItem(object value, string description) { Value = value; Description = description; }
        public object Value { get; set; }
        public string Description { get; set; }
    }

    public class RadioGroupItemCollection : Collection<RadioGroupItem>
    {
        public event EventHandler Changed;
        public void AddRange(RadioGroupItem[] items) { foreach (var i in items) Add(i); }
        /// <summary>
        /// Unlike EditorButtonCollection above, only inserts raise Changed here, so removing or
        /// clearing radio items is silent, whereas DevExpress's radio item collection also reports
        /// removals.
        /// </summary>
        protected override void InsertItem(int index, RadioGroupItem item) { base.InsertItem(index, item); Changed?.Invoke(this, EventArgs.Empty); }
    }

    public class LookUpColumnInfo
    {
        /// <summary>
        /// The parameterless constructor leaves Visible false in this stub, whereas a DevExpress
        /// lookup column is visible by default; only the three-argument constructor sets it true
        /// here.
        /// </summary>
        public LookUpColumnInfo() { }
        public LookUpColumnInfo(string fieldName, int width, string caption) { FieldName = fieldName; Width = width; Caption = caption; Visible = true; }
        public string FieldName { get; set; }
        public int Width { get; set; }
        public string Caption { get; set; }
        public bool Visible { get; set; }
    }

    public class LookUpColumnInfoCollection : Collection<LookUpColumnInfo>
    {
        public void AddRange(LookUpColumnInfo[] columns) { foreach (var c in columns) Add(c); }
    }

    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
        public object OldValue { get; private set; }
        public object NewValue { get; set; }
    }
    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    public class ItemCheckEventArgs : EventArgs
    {
        public ItemCheckEventArgs(int index, CheckState state) { Index = index; State = state; }
        public int Index { get; private set; }
        public CheckState State { get; private set; }
    }
    public delegate void ItemCheckEventHandler(object sender, ItemCheckEventArgs e);

    public class GetNotInListValueEventArgs : EventArgs
    {
        public GetNotInListValueEventArgs(string fieldName, int recordIndex) { FieldName = fieldName; RecordIndex = recordIndex; }
        public string FieldName { get; private set; }
        public int RecordIndex { get; private set; }
        public object Value { get; set; }
    }
    public delegate void GetNotInListValueEventHandler(object sender, GetNotInListValueEventArgs e);

    public class CustomDisplayTextEventArgs : EventArgs
    {
        public CustomDisplayTextEventArgs(object value, string displayText) { Value = value; DisplayText = displayText; }
        public object Value { get; private set; }
        public string DisplayText { get; set; }
    }
    public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; private set; }
    }
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public enum StringId
    {
        None, CaptionError, InvalidValueText, CheckChecked, CheckUnchecked, CheckIndeterminate, DateEditToday, DateEditClear,
        OK, Cancel, NavigatorFirstButtonHint, NavigatorPreviousButtonHint, NavigatorPreviousPageButtonHint, NavigatorNextButtonHint,
        NavigatorNextPageButtonHint, NavigatorLastButtonHint, NavigatorAppendButtonHint, NavigatorRemoveButtonHint, NavigatorEditButtonHint,
        NavigatorEndEditButtonHint, NavigatorCancelEditButtonHint, PictureEditMenuCut, PictureEditMenuCopy, PictureEditMenuPaste,
        PictureEditMenuDelete, PictureEditMenuLoad, PictureEditMenuSave, PictureEditOpenFileTitle, PictureEditSaveFileTitle,
        PictureEditOpenFileError, PictureEditOpenFileErrorCaption, LookUpEditValueIsNull, LookUpInvalidEditValueType, LookUpColumnDefaultName,
        MaskBoxValidateError, UnknownPictureFormat, DataEmpty, NotValidArrayLength, ImagePopupEmpty, ImagePopupPicture, ColorTabCustom,
        ColorTabWeb, ColorTabSystem, TextEditMenuUndo, TextEditMenuCut, TextEditMenuCopy, TextEditMenuPaste, TextEditMenuDelete,
        TextEditMenuSelectAll, TabHeaderButtonPrev, TabHeaderButtonNext, TabHeaderButtonClose, XtraMessageBoxOkButtonText,
        XtraMessageBoxCancelButtonText, XtraMessageBoxYesButtonText, XtraMessageBoxNoButtonText, XtraMessageBoxAbortButtonText,
        XtraMessageBoxRetryButtonText, XtraMessageBoxIgnoreButtonText
    }

    /// <summary>Gives the editors' built-in captions; an application sets Active to its own subclass to translate them.</summary>
    public class Localizer
    {
        static Localizer active;
        public static Localizer Active { get { return active ?? (active = new Localizer()); } set { active = value; } }

        static readonly Dictionary<StringId, string> texts = new Dictionary<StringId, string>
        {
            { StringId.None, "" }, { StringId.CaptionError, "Error" }, { StringId.InvalidValueText, "Invalid Value" },
            { StringId.CheckChecked, "Checked" }, { StringId.CheckUnchecked, "Unchecked" }, { StringId.CheckIndeterminate, "Indeterminate" },
            { StringId.DateEditToday, "Today" }, { StringId.DateEditClear, "Clear" }, { StringId.OK, "OK" }, { StringId.Cancel, "Cancel" },
            { StringId.MaskBoxValidateError, "The entered value is incomplete." }, { StringId.XtraMessageBoxOkButtonText, "OK" },
            { StringId.XtraMessageBoxCancelButtonText, "Cancel" }, { StringId.XtraMessageBoxYesButtonText, "Yes" }, { StringId.XtraMessageBoxNoButtonText, "No" },
        };

        public virtual string GetLocalizedString(StringId id)
        {
            string s;
            // Ids missing from the table give the enum member's name, so NavigatorFirstButtonHint
            // shows as that word, whereas DevExpress's built-in localizer has English text for
            // these ids; StringId.None gives the empty string.
            return texts.TryGetValue(id, out s) ? s : id.ToString();
        }

        /// <summary>The active localizer's text, or the built-in one where the active localizer gives none.</summary>
        public static string GetString(StringId id)
        {
            string s = Active.GetLocalizedString(id);
            return string.IsNullOrEmpty(s) && id != StringId.None ? new Localizer().GetLocalizedString(id) : s;
        }
    }
}
