// Replacement for the commercial DevExpress.XtraEditors editors: BaseEdit and the text, button,
// popup, date, combo, lookup, memo, colour, spin, check and radio editors, each a System.Windows.Forms
// control (a TextBox with buttons and a drop-down, a CheckBox, RadioButtons) whose settings and event
// handlers live in its RepositoryItem (Properties).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    [ToolboxItem(false)]
    public class BaseEdit : Control, ISupportInitialize
    {
        protected object fEditValue, fOldEditValue;
        readonly RepositoryItem properties;

        public BaseEdit()
        {
            properties = EditorClassInfo.CreateRepositoryItem();
            properties.SetOwnerEdit(this);
            properties.Appearance.Changed += (s, e) => ApplyAppearance();
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        [Browsable(false)] public virtual string EditorTypeName { get { return "TextEdit"; } }
        protected virtual EditorClassInfo EditorClassInfo { get { return EditorRegistrationInfo.Default.Editors[EditorTypeName]; } }
        public RepositoryItem Properties { get { return properties; } }
        public UserLookAndFeel LookAndFeel { get { return properties.LookAndFeel; } }
        public InplaceType InplaceType { get; set; }
        public object OldEditValue { get { return fOldEditValue; } }

        public event EventHandler EditValueChanged { add { properties.EditValueChanged += value; } remove { properties.EditValueChanged -= value; } }
        public event ChangingEventHandler EditValueChanging { add { properties.EditValueChanging += value; } remove { properties.EditValueChanging -= value; } }

        /// <summary>
        /// The edited value. A change is first offered to the EditValueChanging handlers, which may
        /// cancel it or put another value in its place, then EditValueChanged is raised.
        /// </summary>
        [Bindable(true)]
        public virtual object EditValue
        {
            get { return fEditValue; }
            set
            {
                if (Equals(value, fEditValue)) return;
                var e = new ChangingEventArgs(fEditValue, value);
                if (!properties.RaiseEditValueChanging(e)) { UpdateDisplay(); return; }
                fOldEditValue = fEditValue;
                fEditValue = e.NewValue;
                OnEditValueChanged();
            }
        }

        /// <summary>Starts the editor on a value without raising the change events (an in-place editor opening on a cell).</summary>
        public void InitEditValue(object value) { fOldEditValue = fEditValue = value; UpdateDisplay(); }

        protected virtual void OnEditValueChanged()
        {
            UpdateDisplay();
            properties.RaiseEditValueChanged(EventArgs.Empty);
        }

        public override string Text { get { return properties.GetDisplayText(EditValue); } set { EditValue = value; } }

        /// <summary>The container holding the editor (a form, a user control, or the tree list of an in-place editor).</summary>
        public new Control GetContainerControl() { return base.GetContainerControl() as Control ?? Parent; }

        /// <summary>Converts a value to the type of the current edit value, so bound values keep their type.</summary>
        protected object ToValueType(object value)
        {
            if (value == null || fEditValue == null || fEditValue.GetType().IsInstanceOfType(value)) return value;
            try { return Convert.ChangeType(value, fEditValue.GetType(), CultureInfo.CurrentCulture); }
            catch (Exception) { return value; }
        }

        protected internal virtual void OnPropertiesChanged() { ApplyAppearance(); UpdateDisplay(); Invalidate(); }
        protected virtual void UpdateDisplay() { Invalidate(); }
        protected virtual void ApplyAppearance()
        {
            var a = properties.Appearance;
            if (a.Options.UseBackColor && a.BackColor != Color.Transparent) BackColor = a.BackColor;
            if (a.Options.UseForeColor) ForeColor = a.ForeColor;
            if (a.Options.UseFont && a.Font != null) Font = a.Font;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Controls.Count == 0) TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor, TextFormatFlags.VerticalCenter);
        }

        protected override bool IsInputKey(Keys keyData) { return properties.NeededKeysContains(keyData & Keys.KeyCode) || base.IsInputKey(keyData); }

        protected override AccessibleObject CreateAccessibilityInstance()
        {
            var type = EditorClassInfo.AccessibleType;
            return type != null ? (AccessibleObject)Activator.CreateInstance(type, this) : base.CreateAccessibilityInstance();
        }

        public void BeginInit() { properties.BeginInit(); }
        public void EndInit() { properties.EndInit(); }
    }

    /// <summary>A text box editor; text the user types becomes the edit value when it fits the mask.</summary>
    public class TextEdit : BaseEdit
    {
        protected readonly TextBox box = new TextBox { BorderStyle = BorderStyle.None, Dock = DockStyle.Fill };
        MaskManager maskManager;
        bool typing, showing;

        public TextEdit()
        {
            Padding = new Padding(3, 3, 2, 2);
            BackColor = SystemColors.Window;
            Controls.Add(box);
            box.TextChanged += (s, e) => OnBoxTextChanged();
            box.Leave += (s, e) => UpdateDisplay();
            box.KeyDown += (s, e) => OnEditorKeyDown(e);
            Size = new Size(100, 20);
            OnPropertiesChanged();
        }

        public override string EditorTypeName { get { return "TextEdit"; } }
        public new RepositoryItemTextEdit Properties { get { return base.Properties as RepositoryItemTextEdit; } }
        public MaskManager MaskManager { get { return maskManager; } }

        protected internal virtual MaskManager CreateMaskManager(MaskProperties mask) { return mask.MaskType == MaskType.None ? null : new MaskManager(mask); }

        protected internal override void OnPropertiesChanged()
        {
            var p = Properties;
            if (p != null)
            {
                maskManager = CreateMaskManager(p.Mask);
                box.MaxLength = p.MaxLength > 0 ? p.MaxLength : 32767;
                box.ReadOnly = p.ReadOnly || (p is RepositoryItemButtonEdit b && b.TextEditStyle != TextEditStyles.Standard);
                if (p.AutoHeight && !box.Multiline) Height = box.PreferredHeight + Padding.Vertical;
            }
            base.OnPropertiesChanged();
        }

        protected override void UpdateDisplay()
        {
            if (typing) return;
            showing = true;
            try { box.Text = box.Focused ? GetEditText() : Properties.GetDisplayText(EditValue); }
            finally { showing = false; }
        }

        /// <summary>The text shown while editing: the value in EditFormat.</summary>
        protected virtual string GetEditText() { return EditValue == null ? string.Empty : Properties.EditFormat.GetDisplayText(EditValue); }

        /// <summary>The value the typed text stands for (the text in the current value's type).</summary>
        protected virtual object ParseEditText(string text) { return ToValueType(text); }

        void OnBoxTextChanged()
        {
            if (showing) return;
            // Text that fails the mask still shows in the box and only keeps the edit value from
            // changing here, whereas DevExpress masks block the keystrokes that would break the
            // mask.
            if (maskManager != null && !maskManager.IsValid(box.Text)) return;
            typing = true;
            try { EditValue = box.Text.Length == 0 && !(fEditValue is string) ? null : ParseEditText(box.Text); }
            finally { typing = false; }
        }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); box.Focus(); }
        protected virtual void OnEditorKeyDown(KeyEventArgs e) { OnKeyDown(e); }

        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);
            if (maskManager != null && !maskManager.IsValid(box.Text))
            {
                MessageBox.Show(this, Localizer.GetString(StringId.InvalidValueText), Localizer.GetString(StringId.CaptionError));
                e.Cancel = true;
            }
        }
    }

    /// <summary>A text editor with buttons at its right edge.</summary>
    public class ButtonEdit : TextEdit
    {
        readonly FlowLayoutPanel buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, WrapContents = false, Margin = Padding.Empty, Padding = Padding.Empty };

        public ButtonEdit()
        {
            Controls.Add(buttonPanel);
            box.Click += (s, e) => { if (Properties.TextEditStyle == TextEditStyles.HideTextEditor) OnClickButton(FirstButton()); };
            OnPropertiesChanged();
        }

        public override string EditorTypeName { get { return "ButtonEdit"; } }
        public new RepositoryItemButtonEdit Properties { get { return base.Properties as RepositoryItemButtonEdit; } }
        public event ButtonPressedEventHandler ButtonClick { add { Properties.ButtonClick += value; } remove { Properties.ButtonClick -= value; } }

        EditorButton FirstButton() { foreach (var b in Properties.Buttons) if (b.Visible) return b; return null; }

        protected internal override void OnPropertiesChanged()
        {
            if (buttonPanel != null && Properties != null)
            {
                buttonPanel.Controls.Clear();
                bool spin = this is BaseSpinEdit;
                buttonPanel.FlowDirection = spin ? FlowDirection.TopDown : FlowDirection.LeftToRight;
                foreach (EditorButton b in Properties.Buttons)
                {
                    // A spin editor's default button (the designer's EditorButton()) is its up/down pair, stacked and drawn as arrows.
                    if (!b.Visible || spin && b.Kind < ButtonPredefines.SpinUp) continue;
                    var button = new Button { Text = spin ? "" : b.Glyph, Tag = b, Enabled = b.Enabled, Width = 18, Height = Math.Max(16, box.PreferredHeight) / (spin ? 2 : 1), Margin = Padding.Empty, FlatStyle = FlatStyle.System, TabStop = false };
                    if (spin) button.Paint += (s, e) => ControlPaint.DrawScrollButton(e.Graphics, ((Control)s).ClientRectangle, b.Kind == ButtonPredefines.SpinUp ? ScrollButton.Up : ScrollButton.Down, ButtonState.Normal);
                    button.Click += (s, e) => OnClickButton((EditorButton)((Control)s).Tag);
                    buttonPanel.Controls.Add(button);
                }
            }
            base.OnPropertiesChanged();
        }

        protected virtual void OnClickButton(EditorButton button)
        {
            if (button != null && !Properties.ReadOnly) Properties.RaiseButtonClick(new ButtonPressedEventArgs(button));
        }
    }

    /// <summary>A button editor whose drop-down button opens a popup below it.</summary>
    public class PopupBaseEdit : ButtonEdit
    {
        ToolStripDropDown dropDown;
        public override string EditorTypeName { get { return "PopupBaseEdit"; } }
        public new RepositoryItemPopupBase Properties { get { return base.Properties as RepositoryItemPopupBase; } }
        public bool IsPopupOpen { get { return dropDown != null && dropDown.Visible; } }

        protected override void OnClickButton(EditorButton button)
        {
            base.OnClickButton(button);
            if (button != null && button.Kind == ButtonPredefines.Combo && !Properties.ReadOnly) ShowPopup();
        }

        protected override void OnEditorKeyDown(KeyEventArgs e)
        {
            if (e.Alt && e.KeyCode == Keys.Down || e.KeyCode == Keys.F4) { ShowPopup(); e.Handled = true; }
            base.OnEditorKeyDown(e);
        }

        /// <summary>The control shown in the popup; null for editors without one.</summary>
        protected virtual Control CreatePopupControl() { return null; }

        /// <summary>
        /// The popup opens without raising the repository item's QueryPopUp or Popup events, which
        /// DevExpress raises before and as its popup opens. A new popup control is built on each
        /// call.
        /// </summary>
        public virtual void ShowPopup()
        {
            Control content = CreatePopupControl();
            if (content == null) return;
            dropDown = new ToolStripDropDown { Padding = Padding.Empty };
            dropDown.Items.Add(new ToolStripControlHost(content) { Padding = Padding.Empty, Margin = Padding.Empty, AutoSize = false, Size = content.Size });
            dropDown.Show(this, new Point(0, Height));
            content.Focus();
        }

        /// <summary>
        /// The popup closes without the CloseUp and Closed events that DevExpress raises when a
        /// popup closes.
        /// </summary>
        public virtual void ClosePopup() { if (dropDown != null) { dropDown.Close(); dropDown.Dispose(); dropDown = null; } }
    }

    public class DateEdit : PopupBaseEdit
    {
        public override string EditorTypeName { get { return "DateEdit"; } }
        public new RepositoryItemDateEdit Properties { get { return base.Properties as RepositoryItemDateEdit; } }
        [Bindable(false), Browsable(false)]
        public DateTime DateTime { get { return EditValue is DateTime d ? d : DateTime.MinValue; } set { EditValue = value; } }

        protected override object ParseEditText(string text)
        {
            DateTime d;
            return DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out d) ? (object)d : EditValue;
        }

        protected override Control CreatePopupControl()
        {
            var panel = new Panel { BorderStyle = BorderStyle.FixedSingle };
            var calendar = new MonthCalendar { MaxSelectionCount = 1, Location = new Point(0, 0) };
            if (EditValue is DateTime d && d > calendar.MinDate && d < calendar.MaxDate) calendar.SetDate(d);
            calendar.DateSelected += (s, e) => { ClosePopup(); EditValue = e.Start.Date; };
            var today = new Button { Text = Localizer.GetString(StringId.DateEditToday), Width = 80, Top = calendar.Height + 2, Left = 2 };
            today.Click += (s, e) => { ClosePopup(); EditValue = DateTime.Today; };
            var clear = new Button { Text = Localizer.GetString(StringId.DateEditClear), Width = 80, Top = calendar.Height + 2, Left = 86 };
            clear.Click += (s, e) => { ClosePopup(); EditValue = null; };
            panel.Controls.AddRange(new Control[] { calendar, today, clear });
            panel.Size = new Size(Math.Max(calendar.Width, 170), calendar.Height + today.Height + 6);
            return panel;
        }
    }

    /// <summary>A popup editor choosing its value from a list.</summary>
    public abstract class ListPopupEdit : PopupBaseEdit
    {
        protected abstract int ItemCount { get; }
        protected abstract string GetItemText(int index);
        protected abstract void SelectItem(int index);
        protected abstract int CurrentIndex { get; }

        protected override Control CreatePopupControl()
        {
            var list = new ListBox { IntegralHeight = false, BorderStyle = BorderStyle.FixedSingle };
            for (int i = 0; i < ItemCount; i++) list.Items.Add(GetItemText(i));
            list.SelectedIndex = Math.Min(CurrentIndex, list.Items.Count - 1);
            // The list always shows at most eight rows and never reads the repository item's
            // DropDownRows, unlike DevExpress, which sizes its list by that setting.
            list.Size = new Size(Math.Max(Width, 80), Math.Min(Math.Max(1, list.Items.Count), 8) * list.ItemHeight + 4);
            list.Click += (s, e) => { int i = list.SelectedIndex; ClosePopup(); if (i >= 0) SelectItem(i); };
            list.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) { int i = list.SelectedIndex; ClosePopup(); if (i >= 0) SelectItem(i); } else if (e.KeyCode == Keys.Escape) ClosePopup(); };
            return list;
        }
    }

    public class ComboBoxEdit : ListPopupEdit
    {
        public override string EditorTypeName { get { return "ComboBoxEdit"; } }
        public new RepositoryItemComboBox Properties { get { return base.Properties as RepositoryItemComboBox; } }
        public int SelectedIndex { get { return Properties.Items.IndexOf(EditValue); } set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value] : null; } }
        protected override int ItemCount { get { return Properties.Items.Count; } }
        protected override string GetItemText(int index) { return Convert.ToString(Properties.Items[index]); }
        protected override void SelectItem(int index) { SelectedIndex = index; }
        protected override int CurrentIndex { get { return SelectedIndex; } }
    }

    /// <summary>Chooses a row of Properties.DataSource: shows its DisplayMember, keeps its ValueMember as the value.</summary>
    public class LookUpEdit : ListPopupEdit
    {
        public override string EditorTypeName { get { return "LookUpEdit"; } }
        public new RepositoryItemLookUpEdit Properties { get { return base.Properties as RepositoryItemLookUpEdit; } }
        public int ItemIndex
        {
            get { return Properties.GetIndexByKeyValue(EditValue); }
            set { var rows = Properties.GetRows(); EditValue = value >= 0 && value < rows.Count ? Properties.GetRowValue(rows[value], Properties.ValueMember) : null; }
        }
        protected override int ItemCount { get { return Properties.GetRows().Count; } }
        protected override string GetItemText(int index)
        {
            object row = Properties.GetRows()[index];
            if (Properties.Columns.Count == 0) return Convert.ToString(Properties.GetRowValue(row, Properties.DisplayMember));
            var parts = new System.Collections.Generic.List<string>();
            foreach (LookUpColumnInfo c in Properties.Columns) if (c.Visible) parts.Add(Convert.ToString(Properties.GetRowValue(row, c.FieldName)));
            return string.Join("  ", parts);
        }
        protected override void SelectItem(int index) { ItemIndex = index; }
        protected override int CurrentIndex { get { return ItemIndex; } }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit() { box.Multiline = true; box.ScrollBars = ScrollBars.Vertical; box.AcceptsReturn = true; Size = new Size(100, 96); }
        public override string EditorTypeName { get { return "MemoEdit"; } }
        public new RepositoryItemMemoEdit Properties { get { return base.Properties as RepositoryItemMemoEdit; } }
        protected internal override void OnPropertiesChanged() { base.OnPropertiesChanged(); if (Properties != null) box.WordWrap = Properties.WordWrap; }
    }

    /// <summary>A one-line editor whose popup holds a multi-line text box.</summary>
    public class MemoExEdit : PopupBaseEdit
    {
        public override string EditorTypeName { get { return "MemoExEdit"; } }
        public new RepositoryItemMemoExEdit Properties { get { return base.Properties as RepositoryItemMemoExEdit; } }
        protected override Control CreatePopupControl()
        {
            var memo = new TextBox { Multiline = true, AcceptsReturn = true, ScrollBars = ScrollBars.Vertical, Size = new Size(Math.Max(Width, 200), 120), Text = Convert.ToString(EditValue) };
            memo.Leave += (s, e) => { EditValue = memo.Text; };
            memo.KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) ClosePopup(); else if (e.KeyCode == Keys.Enter && e.Control) { EditValue = memo.Text; ClosePopup(); } };
            return memo;
        }
    }

    /// <summary>Edits a colour: a swatch beside the colour's text, chosen in a colour dialog.</summary>
    public class ColorEdit : PopupBaseEdit
    {
        readonly Panel swatch = new Panel { Dock = DockStyle.Left, Width = 18, BorderStyle = BorderStyle.FixedSingle };
        public ColorEdit() { Controls.Add(swatch); swatch.SendToBack(); fEditValue = Color.Black; UpdateDisplay(); }
        public override string EditorTypeName { get { return "ColorEdit"; } }
        public new RepositoryItemColorEdit Properties { get { return base.Properties as RepositoryItemColorEdit; } }
        public Color Color { get { return EditValue is Color c ? c : Color.Empty; } set { EditValue = value; } }
        protected override void UpdateDisplay() { base.UpdateDisplay(); if (swatch != null) swatch.BackColor = Color.IsEmpty ? SystemColors.Window : Color; }
        protected override object ParseEditText(string text) { return EditValue; }
        /// <summary>
        /// The colour is picked in the standard Windows colour dialog, shown modally, instead of
        /// the DevExpress drop-down with its custom, web and system colour pages.
        /// </summary>
        public override void ShowPopup()
        {
            using (var dialog = new ColorDialog { Color = Color, FullOpen = true })
                if (dialog.ShowDialog(this) == DialogResult.OK) Color = dialog.Color;
        }
    }

    /// <summary>A button editor with spin buttons (and Up/Down keys) that step its value.</summary>
    public class BaseSpinEdit : ButtonEdit
    {
        public override string EditorTypeName { get { return "BaseSpinEdit"; } }
        public new RepositoryItemBaseSpinEdit Properties { get { return base.Properties as RepositoryItemBaseSpinEdit; } }
        protected virtual void Spin(bool up) { }
        protected override void OnClickButton(EditorButton button)
        {
            base.OnClickButton(button);
            if (button == null || Properties.ReadOnly) return;
            if (button.Kind == ButtonPredefines.SpinUp) Spin(true);
            else if (button.Kind == ButtonPredefines.SpinDown) Spin(false);
        }
        protected override void OnEditorKeyDown(KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) && !Properties.ReadOnly) { Spin(e.KeyCode == Keys.Up); e.Handled = true; }
            base.OnEditorKeyDown(e);
        }
    }

    public class SpinEdit : BaseSpinEdit
    {
        public SpinEdit() { fEditValue = 0m; UpdateDisplay(); }
        public override string EditorTypeName { get { return "SpinEdit"; } }
        public new RepositoryItemSpinEdit Properties { get { return base.Properties as RepositoryItemSpinEdit; } }
        public decimal Value
        {
            get { try { return Convert.ToDecimal(EditValue, CultureInfo.CurrentCulture); } catch (Exception) { return 0m; } }
            set { EditValue = ToValueType(Properties.CheckValue(value)); }
        }
        protected override void Spin(bool up) { Value = Value + (up ? Properties.Increment : -Properties.Increment); }
        protected override object ParseEditText(string text)
        {
            decimal d;
            return decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out d) ? ToValueType(Properties.CheckValue(d)) : EditValue;
        }
    }

    /// <summary>A check box drawn by the editor itself; the edit value is Properties.ValueChecked / ValueUnchecked.</summary>
    public class CheckEdit : BaseEdit
    {
        public CheckEdit()
        {
            SetStyle(ControlStyles.Selectable | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            fEditValue = false;
            Size = new Size(75, 19);
        }

        public override string EditorTypeName { get { return "CheckEdit"; } }
        public new RepositoryItemCheckEdit Properties { get { return base.Properties as RepositoryItemCheckEdit; } }
        public event EventHandler CheckedChanged { add { Properties.CheckedChanged += value; } remove { Properties.CheckedChanged -= value; } }

        public CheckState CheckState
        {
            get { return Properties.GetCheckState(EditValue); }
            set { EditValue = value == CheckState.Checked ? Properties.ValueChecked : value == CheckState.Unchecked ? Properties.ValueUnchecked : null; }
        }

        [Bindable(true)]
        public bool Checked { get { return CheckState == CheckState.Checked; } set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; } }

        public override string Text { get { return Properties.Caption; } set { Properties.Caption = value; Invalidate(); } }

        /// <summary>Turns the check on or off, as a click or the space key does.</summary>
        public void Toggle() { if (!Properties.ReadOnly) Checked = !Checked; }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            Properties.RaiseCheckedChanged(EventArgs.Empty);
        }

        protected override void OnMouseClick(MouseEventArgs e) { base.OnMouseClick(e); Focus(); if (e.Button == MouseButtons.Left) Toggle(); }
        protected override void OnKeyDown(KeyEventArgs e) { base.OnKeyDown(e); if (e.KeyCode == Keys.Space) Toggle(); }
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }
        protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            var state = CheckState;
            var box = new Rectangle(2, (Height - 13) / 2, 13, 13);
            ControlPaint.DrawCheckBox(e.Graphics, box, (state == CheckState.Checked ? ButtonState.Checked : ButtonState.Normal) | (Enabled ? ButtonState.Flat : ButtonState.Inactive));
            if (state == CheckState.Indeterminate) e.Graphics.FillRectangle(SystemBrushes.ControlDark, Rectangle.Inflate(box, -3, -3));
            var text = new Rectangle(box.Right + 3, 0, Width - box.Right - 3, Height);
            TextRenderer.DrawText(e.Graphics, Properties.Caption, Font, text, Enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            if (Focused && !string.IsNullOrEmpty(Properties.Caption)) ControlPaint.DrawFocusRectangle(e.Graphics, text);
        }
    }

    /// <summary>A group of radio buttons, one per Properties.Items entry; the edit value is the chosen item's Value.</summary>
    public class RadioGroup : BaseEdit
    {
        int selectedIndex = -1;
        public RadioGroup() { Size = new Size(100, 96); OnPropertiesChanged(); }
        public override string EditorTypeName { get { return "RadioGroup"; } }
        public new RepositoryItemRadioGroup Properties { get { return base.Properties as RepositoryItemRadioGroup; } }
        public event EventHandler SelectedIndexChanged;

        [Bindable(true)]
        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                if (value < -1 || value >= Properties.Items.Count || value == selectedIndex) return;
                selectedIndex = value;
                object v = value >= 0 ? Properties.Items[value].Value : null;
                if (Equals(v, EditValue)) UpdateDisplay(); else EditValue = v;
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnEditValueChanged()
        {
            if (selectedIndex < 0 || !Equals(Properties.Items[selectedIndex].Value, EditValue))
            {
                selectedIndex = -1;
                for (int i = 0; i < Properties.Items.Count; i++) if (Equals(Properties.Items[i].Value, EditValue)) { selectedIndex = i; break; }
            }
            base.OnEditValueChanged();
        }

        protected internal override void OnPropertiesChanged()
        {
            if (Properties == null) return;
            Controls.Clear();
            for (int i = 0; i < Properties.Items.Count; i++)
            {
                int index = i;
                var radio = new RadioButton { Text = Properties.Items[i].Description, AutoCheck = false };
                radio.Click += (s, e) => { if (!Properties.ReadOnly) SelectedIndex = index; };
                Controls.Add(radio);
            }
            base.OnPropertiesChanged();
        }

        protected override void OnVisibleChanged(EventArgs e) { UpdateDisplay(); base.OnVisibleChanged(e); }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int h = Math.Max(16, Height / Math.Max(1, Controls.Count));
            for (int i = 0; i < Controls.Count; i++) Controls[i].SetBounds(4, i * h, Math.Max(10, Width - 8), h);
        }

        protected override void UpdateDisplay()
        {
            for (int i = 0; i < Controls.Count; i++)
            {
                var radio = (RadioButton)Controls[i];
                radio.Checked = i == selectedIndex;
                if (i < Properties.Items.Count) radio.Text = Properties.Items[i].Description;
            }
        }
    }

    public class ProgressBarBaseControl : BaseEdit
    {
        protected readonly ProgressBar bar = new ProgressBar { Dock = DockStyle.Fill };
        readonly Label title = new Label { Dock = DockStyle.Top, TextAlign = ContentAlignment.MiddleCenter, Height = 16 };
        public ProgressBarBaseControl() { Controls.Add(bar); Controls.Add(title); Size = new Size(150, 34); OnPropertiesChanged(); }
        public override string EditorTypeName { get { return "ProgressBarControl"; } }
        public new RepositoryItemProgressBar Properties { get { return base.Properties as RepositoryItemProgressBar; } }
        protected override void UpdateDisplay()
        {
            if (Properties == null) return;
            title.Visible = Properties.ShowTitle;
            title.Text = EditValue is string s ? s : string.Empty;
            bar.Minimum = Properties.Minimum; bar.Maximum = Properties.Maximum;
            int v; if (!(EditValue is string) && EditValue != null && int.TryParse(EditValue.ToString(), out v)) bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, v));
        }
    }

    public class MarqueeProgressBarControl : ProgressBarBaseControl
    {
        public MarqueeProgressBarControl() { bar.Style = ProgressBarStyle.Marquee; }
        public override string EditorTypeName { get { return "MarqueeProgressBarControl"; } }
        public new RepositoryItemMarqueeProgressBar Properties { get { return base.Properties as RepositoryItemMarqueeProgressBar; } }
        protected override void UpdateDisplay() { base.UpdateDisplay(); if (Properties != null) bar.MarqueeAnimationSpeed = Properties.MarqueeAnimationSpeed; }
    }

    /// <summary>A checked list box whose ItemCheck reports DevExpress item-check arguments.</summary>
    public class CheckedListBoxControl : CheckedListBox
    {
        public new event Controls.ItemCheckEventHandler ItemCheck;
        /// <summary>
        /// This event is raised from OnItemCheck, before the WinForms list stores the new state, so
        /// handlers that read the item's check state still see the old one. DevExpress raises
        /// ItemCheck after the change and a separate ItemChecking event before it.
        /// </summary>
        protected override void OnItemCheck(System.Windows.Forms.ItemCheckEventArgs ice)
        {
            base.OnItemCheck(ice);
            ItemCheck?.Invoke(this, new Controls.ItemCheckEventArgs(ice.Index, ice.NewValue));
        }
        public void SetItemValue(object value, int index) { Items[index] = value; }
    }
}
