// Replacement for the commercial DevExpress.XtraEditors.Repository classes: the settings and event
// handlers of an editor, shared by a standalone editor (its Properties) and by the in-place editors a
// tree list creates from a column's repository item (CreateEditor copies settings and handlers).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        static readonly object editValueChanged = new object(), editValueChanging = new object(), customDisplayText = new object();
        int updateCount;
        BaseEdit ownerEdit;

        public RepositoryItem() { Appearance = new AppearanceObject(); DisplayFormat = new FormatInfo(); EditFormat = new FormatInfo(); }

        public string Name { get; set; }
        /// <summary>
        /// Setting ReadOnly, NullText, BorderStyle and the other simple properties does not call
        /// OnPropertiesChanged in this stub, whereas DevExpress repository items notify their
        /// owning editor when a setting changes; here only BeginUpdate/EndUpdate, Assign and the
        /// collection and mask hooks refresh the editor.
        /// </summary>
        public bool ReadOnly { get; set; }
        public bool AllowFocused { get; set; } = true;
        public string NullText { get; set; } = string.Empty;
        public BorderStyles BorderStyle { get; set; }
        public AppearanceObject Appearance { get; private set; }
        public FormatInfo DisplayFormat { get; private set; }
        public FormatInfo EditFormat { get; private set; }
        public LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new LookAndFeel.UserLookAndFeel();
        public virtual bool AutoHeight { get; set; } = true;
        [Browsable(false)] public virtual string EditorTypeName { get { return "TextEdit"; } }
        public BaseEdit OwnerEdit { get { return ownerEdit; } }
        protected internal bool IsUpdating { get { return updateCount > 0; } }
        internal void SetOwnerEdit(BaseEdit edit) { ownerEdit = edit; }

        public event EventHandler EditValueChanged { add { Events.AddHandler(editValueChanged, value); } remove { Events.RemoveHandler(editValueChanged, value); } }
        public event ChangingEventHandler EditValueChanging { add { Events.AddHandler(editValueChanging, value); } remove { Events.RemoveHandler(editValueChanging, value); } }
        public event CustomDisplayTextEventHandler CustomDisplayText { add { Events.AddHandler(customDisplayText, value); } remove { Events.RemoveHandler(customDisplayText, value); } }

        public void BeginUpdate() { updateCount++; }
        public void EndUpdate() { if (--updateCount <= 0) { updateCount = 0; OnPropertiesChanged(); } }
        public void BeginInit() { BeginUpdate(); }
        public void EndInit() { EndUpdate(); }

        /// <summary>Lets the owning editor show the changed settings.</summary>
        protected virtual void OnPropertiesChanged() { if (!IsUpdating && ownerEdit != null) ownerEdit.OnPropertiesChanged(); }

        /// <summary>The object events are raised for: the editor that owns these settings, else the item.</summary>
        protected internal object GetEventSender() { return (object)ownerEdit ?? this; }

        /// <summary>Copies settings and event handlers from another item (in-place editors get the column's).</summary>
        public virtual void Assign(RepositoryItem item)
        {
            BeginUpdate();
            try
            {
                Name = item.Name; ReadOnly = item.ReadOnly; AllowFocused = item.AllowFocused; NullText = item.NullText;
                BorderStyle = item.BorderStyle; AutoHeight = item.AutoHeight;
                Appearance.Assign(item.Appearance);
                DisplayFormat.FormatType = item.DisplayFormat.FormatType; DisplayFormat.FormatString = item.DisplayFormat.FormatString;
                EditFormat.FormatType = item.EditFormat.FormatType; EditFormat.FormatString = item.EditFormat.FormatString;
            }
            finally { EndUpdate(); }
            CopyHandlers(item, editValueChanged, editValueChanging, customDisplayText);
        }

        protected void CopyHandlers(RepositoryItem source, params object[] keys)
        {
            foreach (object key in keys) Events.AddHandler(key, source.Events[key]);
        }

        /// <summary>Creates an editor of this item's kind carrying this item's settings and handlers.</summary>
        public virtual BaseEdit CreateEditor()
        {
            BaseEdit edit = EditorRegistrationInfo.Default.Editors[EditorTypeName].CreateEditor();
            edit.Properties.Assign(this);
            return edit;
        }

        /// <summary>Text shown for a value when not edited, after CustomDisplayText handlers.</summary>
        public virtual string GetDisplayText(object editValue) { return RaiseCustomDisplayText(editValue, FormatValue(editValue)); }

        protected string FormatValue(object editValue) { return (editValue == null || editValue is DBNull) ? NullText : DisplayFormat.GetDisplayText(editValue); }

        protected string RaiseCustomDisplayText(object editValue, string text)
        {
            var handler = (CustomDisplayTextEventHandler)Events[customDisplayText];
            if (handler != null)
            {
                var e = new CustomDisplayTextEventArgs(editValue, text);
                handler(GetEventSender(), e);
                text = e.DisplayText;
            }
            return text;
        }

        protected internal virtual bool NeededKeysContains(Keys key) { return false; }

        public virtual IVisualBrick GetBrick(PrintCellHelperInfo info)
        {
            IVisualBrick brick = info.PS.CreateTextBrick();
            SetCommonBrickProperties(brick, info);
            brick.Text = GetDisplayText(info.EditValue);
            brick.Value = info.EditValue;
            return brick;
        }

        protected void SetCommonBrickProperties(IVisualBrick brick, PrintCellHelperInfo info)
        {
            brick.Rect = info.Rectangle;
            brick.BackColor = Appearance.Options.UseBackColor ? Appearance.BackColor : Color.Transparent;
            brick.ForeColor = Appearance.Options.UseForeColor ? Appearance.ForeColor : Color.Black;
        }

        /// <summary>Raises EditValueChanging; returns false when a handler cancelled, and lets handlers replace the new value.</summary>
        protected internal bool RaiseEditValueChanging(ChangingEventArgs e)
        {
            ((ChangingEventHandler)Events[editValueChanging])?.Invoke(GetEventSender(), e);
            return !e.Cancel;
        }
        protected internal void RaiseEditValueChanged(EventArgs e) { RaiseEditValueChangedCore(e); }
        protected virtual void RaiseEditValueChangedCore(EventArgs e) { ((EventHandler)Events[editValueChanged])?.Invoke(GetEventSender(), e); }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public RepositoryItemTextEdit() { Mask = new MaskProperties(); Mask.Changed += (s, e) => OnPropertiesChanged(); }
        public override string EditorTypeName { get { return "TextEdit"; } }
        public MaskProperties Mask { get; private set; }
        public int MaxLength { get; set; }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var source = item as RepositoryItemTextEdit;
            if (source == null) return;
            Mask.Assign(source.Mask); MaxLength = source.MaxLength;
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        static readonly object buttonClick = new object();
        public RepositoryItemButtonEdit() { Buttons = new EditorButtonCollection(); Buttons.Changed += (s, e) => OnPropertiesChanged(); }
        public override string EditorTypeName { get { return "ButtonEdit"; } }
        public EditorButtonCollection Buttons { get; private set; }
        public TextEditStyles TextEditStyle { get; set; }
        public event ButtonPressedEventHandler ButtonClick { add { Events.AddHandler(buttonClick, value); } remove { Events.RemoveHandler(buttonClick, value); } }
        protected internal void RaiseButtonClick(ButtonPressedEventArgs e) { ((ButtonPressedEventHandler)Events[buttonClick])?.Invoke(GetEventSender(), e); }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var source = item as RepositoryItemButtonEdit;
            if (source == null) return;
            TextEditStyle = source.TextEditStyle;
            if (source.Buttons.Count > 0) { Buttons.Clear(); foreach (var b in source.Buttons) Buttons.Add(b); }
            CopyHandlers(source, buttonClick);
        }
    }

    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public RepositoryItemPopupBase() { Buttons.Add(new EditorButton(ButtonPredefines.Combo)); }
        public override string EditorTypeName { get { return "PopupBaseEdit"; } }
    }

    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        public RepositoryItemDateEdit() { DisplayFormat.FormatType = FormatType.DateTime; DisplayFormat.FormatString = "d"; }
        public override string EditorTypeName { get { return "DateEdit"; } }
    }

    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        public RepositoryItemComboBox() { Items = new ComboBoxItemCollection(); }
        public override string EditorTypeName { get { return "ComboBoxEdit"; } }
        public ComboBoxItemCollection Items { get; private set; }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var source = item as RepositoryItemComboBox;
            if (source != null) { Items.Clear(); foreach (var i in source.Items) Items.Add(i); }
        }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemPopupBase
    {
        static readonly object getNotInListValue = new object();
        public RepositoryItemLookUpEdit() { Columns = new LookUpColumnInfoCollection(); }
        public override string EditorTypeName { get { return "LookUpEdit"; } }
        public LookUpColumnInfoCollection Columns { get; private set; }
        public object DataSource { get; set; }
        public string DisplayMember { get; set; } = string.Empty;
        public string ValueMember { get; set; } = string.Empty;
        public event GetNotInListValueEventHandler GetNotInListValue { add { Events.AddHandler(getNotInListValue, value); } remove { Events.RemoveHandler(getNotInListValue, value); } }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var source = item as RepositoryItemLookUpEdit;
            if (source == null) return;
            Columns.Clear(); foreach (var c in source.Columns) Columns.Add(c);
            DataSource = source.DataSource; DisplayMember = source.DisplayMember; ValueMember = source.ValueMember;
            CopyHandlers(source, getNotInListValue);
        }

        /// <summary>The rows of the data source (a list, a list source or a single object).</summary>
        public System.Collections.IList GetRows()
        {
            object ds = DataSource is IListSource ls ? ls.GetList() : DataSource;
            return ds as System.Collections.IList ?? (ds == null ? new object[0] : new[] { ds });
        }

        /// <summary>A row's field; a field the row does not have is asked of the GetNotInListValue handlers.</summary>
        public object GetRowValue(object row, string member)
        {
            if (row == null || string.IsNullOrEmpty(member)) return row;
            var p = TypeDescriptor.GetProperties(row).Find(member, true);
            if (p != null) return p.GetValue(row);
            var e = new GetNotInListValueEventArgs(member, GetRows().IndexOf(row));
            ((GetNotInListValueEventHandler)Events[getNotInListValue])?.Invoke(GetEventSender(), e);
            return e.Value;
        }

        /// <summary>Index of the row whose ValueMember equals the value, or -1.</summary>
        public int GetIndexByKeyValue(object value)
        {
            var rows = GetRows();
            for (int i = 0; i < rows.Count; i++) if (Equals(GetRowValue(rows[i], ValueMember), value)) return i;
            return -1;
        }

        /// <summary>The DisplayMember of the row the value selects; a value in no row shows as itself.</summary>
        public override string GetDisplayText(object editValue)
        {
            int index = GetIndexByKeyValue(editValue);
            string text = index >= 0 ? Convert.ToString(GetRowValue(GetRows()[index], DisplayMember)) : FormatValue(editValue);
            return RaiseCustomDisplayText(editValue, text);
        }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public override string EditorTypeName { get { return "MemoEdit"; } }
        public bool WordWrap { get; set; } = true;
    }

    public class RepositoryItemMemoExEdit : RepositoryItemPopupBase
    {
        public override string EditorTypeName { get { return "MemoExEdit"; } }
    }

    public class RepositoryItemColorEdit : RepositoryItemPopupBase
    {
        public override string EditorTypeName { get { return "ColorEdit"; } }
        /// <summary>Text shown beside the colour swatch: the colour's name, or its RGB values.</summary>
        protected internal virtual string GetColorDisplayText(Color editValue)
        {
            if (editValue.IsEmpty) return string.Empty;
            return editValue.IsNamedColor ? editValue.Name : string.Format("{0}, {1}, {2}", editValue.R, editValue.G, editValue.B);
        }
        public override string GetDisplayText(object editValue) { return editValue is Color c ? GetColorDisplayText(c) : base.GetDisplayText(editValue); }
    }

    public class RepositoryItemBaseSpinEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemBaseSpinEdit() { Buttons.Add(new EditorButton(ButtonPredefines.SpinUp)); Buttons.Add(new EditorButton(ButtonPredefines.SpinDown)); }
        public override string EditorTypeName { get { return "BaseSpinEdit"; } }
    }

    public class RepositoryItemSpinEdit : RepositoryItemBaseSpinEdit
    {
        public override string EditorTypeName { get { return "SpinEdit"; } }
        public bool IsFloatValue { get; set; } = true;
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
        public decimal Increment { get; set; } = 1;
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemSpinEdit s) { IsFloatValue = s.IsFloatValue; MinValue = s.MinValue; MaxValue = s.MaxValue; Increment = s.Increment; }
        }
        /// <summary>Clamps a value into MinValue..MaxValue (no limit while both are 0) and drops decimals unless IsFloatValue.</summary>
        public decimal CheckValue(decimal value)
        {
            if (!IsFloatValue) value = decimal.Truncate(value);
            if (MinValue != 0 || MaxValue != 0) value = Math.Max(MinValue, Math.Min(MaxValue, value));
            return value;
        }
    }

    public class RepositoryItemTimeEdit : RepositoryItemBaseSpinEdit
    {
        public RepositoryItemTimeEdit() { DisplayFormat.FormatType = FormatType.DateTime; DisplayFormat.FormatString = "T"; Mask.MaskType = MaskType.DateTime; Mask.EditMask = "T"; }
        public override string EditorTypeName { get { return "TimeEdit"; } }
        /// <summary>The edit mask as a time pattern: a one-letter standard format becomes the culture's pattern.</summary>
        public string GetFormatMask(string editMask, CultureInfo culture)
        {
            if (string.IsNullOrEmpty(editMask)) editMask = "T";
            return editMask.Length == 1 ? culture.DateTimeFormat.GetAllDateTimePatterns(editMask[0])[0] : editMask;
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        static readonly object checkedChanged = new object();
        public override string EditorTypeName { get { return "CheckEdit"; } }
        public string Caption { get; set; } = "Check";
        public StyleIndeterminate NullStyle { get; set; }
        public object ValueChecked { get; set; } = true;
        public object ValueUnchecked { get; set; } = false;
        public event EventHandler CheckedChanged { add { Events.AddHandler(checkedChanged, value); } remove { Events.RemoveHandler(checkedChanged, value); } }
        protected internal void RaiseCheckedChanged(EventArgs e) { ((EventHandler)Events[checkedChanged])?.Invoke(GetEventSender(), e); }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var source = item as RepositoryItemCheckEdit;
            if (source == null) return;
            Caption = source.Caption; NullStyle = source.NullStyle; ValueChecked = source.ValueChecked; ValueUnchecked = source.ValueUnchecked;
            CopyHandlers(source, checkedChanged);
        }
        /// <summary>The check state a value stands for; null follows NullStyle.</summary>
        public CheckState GetCheckState(object value)
        {
            if (Equals(value, ValueChecked) || (value is bool b && b && ValueChecked is bool)) return CheckState.Checked;
            if (Equals(value, ValueUnchecked) || value is bool) return CheckState.Unchecked;
            return NullStyle == StyleIndeterminate.Unchecked ? CheckState.Unchecked : CheckState.Indeterminate;
        }
        public override string GetDisplayText(object editValue)
        {
            var state = GetCheckState(editValue);
            return Localizer.GetString(state == CheckState.Checked ? StringId.CheckChecked : state == CheckState.Unchecked ? StringId.CheckUnchecked : StringId.CheckIndeterminate);
        }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RepositoryItemRadioGroup() { Items = new RadioGroupItemCollection(); Items.Changed += (s, e) => OnPropertiesChanged(); }
        public override string EditorTypeName { get { return "RadioGroup"; } }
        public RadioGroupItemCollection Items { get; private set; }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemRadioGroup r) { Items.Clear(); foreach (var i in r.Items) Items.Add(i); }
        }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        public override string EditorTypeName { get { return "ProgressBarControl"; } }
        public bool ShowTitle { get; set; }
        public int Minimum { get; set; }
        public int Maximum { get; set; } = 100;
    }

    public class RepositoryItemMarqueeProgressBar : RepositoryItemProgressBar
    {
        public override string EditorTypeName { get { return "MarqueeProgressBarControl"; } }
        public int MarqueeAnimationSpeed { get; set; } = 100;
    }
}
