// Replacement for the commercial DevExpress.XtraEditors view-info, painter, registration and
// accessibility classes: how an editor's value is laid out and drawn without an editor control
// (a tree list's cells), and the registry mapping editor names to their classes.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraEditors.ViewInfo
{
    /// <summary>What a painter draws for one value of a repository item in given bounds.</summary>
    public class BaseEditViewInfo
    {
        public BaseEditViewInfo(RepositoryItem item) { Item = item; }
        public RepositoryItem Item { get; private set; }
        public Rectangle Bounds { get; set; }
        public virtual Rectangle ClientRect { get { return Bounds; } }
        public object EditValue { get; set; }
        public ObjectState State { get; set; }
        public Font Font { get; set; }
        public Color ForeColor { get; set; }
        public UserLookAndFeel LookAndFeel { get { return Item.LookAndFeel; } }
        public string DisplayText { get { return Item.GetDisplayText(EditValue); } }
        /// <summary>Sets bounds and value, then lays out the parts.</summary>
        public virtual void CalcViewInfo(Rectangle bounds, object editValue) { Bounds = bounds; EditValue = editValue; }
    }

    public class CheckObjectInfoArgs : ObjectInfoArgs
    {
        public CheckState CheckState { get; set; }
    }

    public class CheckEditViewInfo : BaseEditViewInfo
    {
        public CheckEditViewInfo(RepositoryItem item) : base(item) { CheckInfo = new CheckObjectInfoArgs(); }
        public CheckObjectInfoArgs CheckInfo { get; private set; }
        public new RepositoryItemCheckEdit Item { get { return (RepositoryItemCheckEdit)base.Item; } }
        public override void CalcViewInfo(Rectangle bounds, object editValue)
        {
            base.CalcViewInfo(bounds, editValue);
            CheckInfo.CheckState = Item.GetCheckState(editValue);
            CheckInfo.Bounds = new Rectangle(bounds.X + (bounds.Width - 13) / 2, bounds.Y + (bounds.Height - 13) / 2, 13, 13);
            CheckInfo.State = State;
        }
    }

    public class ColorEditViewInfo : BaseEditViewInfo
    {
        public ColorEditViewInfo(RepositoryItem item) : base(item) { }
        public Color Color { get { return EditValue is Color c ? c : Color.Empty; } }
    }
}

namespace DevExpress.XtraEditors.Drawing
{
    public class BaseEditPainter
    {
        public virtual void Draw(Graphics g, BaseEditViewInfo viewInfo)
        {
            TextRenderer.DrawText(g, viewInfo.DisplayText, viewInfo.Font ?? Control.DefaultFont, viewInfo.ClientRect,
                viewInfo.State == ObjectState.Disabled ? SystemColors.GrayText : viewInfo.ForeColor.IsEmpty ? SystemColors.ControlText : viewInfo.ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
        }
    }

    public class CheckEditPainter : BaseEditPainter
    {
        public override void Draw(Graphics g, BaseEditViewInfo viewInfo)
        {
            var check = ((CheckEditViewInfo)viewInfo).CheckInfo;
            var state = check.CheckState == CheckState.Checked ? ButtonState.Checked : ButtonState.Normal;
            if (check.State == ObjectState.Disabled) state |= ButtonState.Inactive;
            ControlPaint.DrawCheckBox(g, check.Bounds, state | ButtonState.Flat);
        }
    }

    public class ColorEditPainter : BaseEditPainter
    {
        public override void Draw(Graphics g, BaseEditViewInfo viewInfo)
        {
            var r = viewInfo.ClientRect;
            var swatch = new Rectangle(r.X + 2, r.Y + 2, Math.Min(16, r.Width - 4), r.Height - 4);
            using (var brush = new SolidBrush(((ColorEditViewInfo)viewInfo).Color)) g.FillRectangle(brush, swatch);
            g.DrawRectangle(SystemPens.ControlDark, swatch);
            var rest = viewInfo.Bounds;
            rest.X += swatch.Width + 4; rest.Width -= swatch.Width + 4;
            TextRenderer.DrawText(g, viewInfo.DisplayText, viewInfo.Font ?? Control.DefaultFont, rest, SystemColors.ControlText, TextFormatFlags.VerticalCenter);
        }
    }
}

namespace DevExpress.XtraEditors.Registrator
{
    public enum EditImageIndexes { TextEdit, ButtonEdit, PopupBaseEdit, DateEdit, ComboBoxEdit, LookUpEdit, MemoEdit, MemoExEdit, ColorEdit, SpinEdit, TimeEdit, CheckEdit, RadioGroup, ProgressBarControl, MarqueeProgressBarControl, TrackBarControl }

    /// <summary>The classes making up one kind of editor, under the editor's name.</summary>
    public class EditorClassInfo
    {
        public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, BaseEditPainter painter, bool designTimeVisible, EditImageIndexes imageIndex, Type accessibleType)
        {
            Name = name; EditorType = editorType; PropertiesType = propertiesType; ViewInfoType = viewInfoType; Painter = painter;
            DesignTimeVisible = designTimeVisible; ImageIndex = imageIndex; AccessibleType = accessibleType;
        }
        public string Name { get; private set; }
        public Type EditorType { get; private set; }
        public Type PropertiesType { get; private set; }
        public Type ViewInfoType { get; private set; }
        public BaseEditPainter Painter { get; private set; }
        public bool DesignTimeVisible { get; private set; }
        public EditImageIndexes ImageIndex { get; private set; }
        public Type AccessibleType { get; private set; }
        public BaseEdit CreateEditor() { return (BaseEdit)Activator.CreateInstance(EditorType); }
        public RepositoryItem CreateRepositoryItem() { return (RepositoryItem)Activator.CreateInstance(PropertiesType); }
        public BaseEditViewInfo CreateViewInfo(RepositoryItem item) { return (BaseEditViewInfo)Activator.CreateInstance(ViewInfoType, item); }
    }

    public class EditorClassInfoCollection
    {
        readonly Dictionary<string, EditorClassInfo> items = new Dictionary<string, EditorClassInfo>();
        public void Add(EditorClassInfo info) { items[info.Name] = info; }
        public EditorClassInfo this[string name] { get { EditorClassInfo info; return items.TryGetValue(name, out info) ? info : null; } }
    }

    public class EditorRegistrationInfo
    {
        public static readonly EditorRegistrationInfo Default = new EditorRegistrationInfo();
        public EditorClassInfoCollection Editors { get; } = new EditorClassInfoCollection();

        /// <summary>
        /// Only the editor kinds listed here are registered, so looking up any other editor name
        /// finds nothing in this stub; the DevExpress registry holds many more editors.
        /// </summary>
        EditorRegistrationInfo()
        {
            var text = new BaseEditPainter();
            var popup = typeof(Accessibility.PopupEditAccessible);
            var plain = typeof(Accessibility.BaseEditAccessible);
            Add("TextEdit", typeof(TextEdit), typeof(RepositoryItemTextEdit), typeof(BaseEditViewInfo), text, EditImageIndexes.TextEdit, plain);
            Add("ButtonEdit", typeof(ButtonEdit), typeof(RepositoryItemButtonEdit), typeof(BaseEditViewInfo), text, EditImageIndexes.ButtonEdit, plain);
            Add("PopupBaseEdit", typeof(PopupBaseEdit), typeof(RepositoryItemPopupBase), typeof(BaseEditViewInfo), text, EditImageIndexes.PopupBaseEdit, popup);
            Add("DateEdit", typeof(DateEdit), typeof(RepositoryItemDateEdit), typeof(BaseEditViewInfo), text, EditImageIndexes.DateEdit, popup);
            Add("ComboBoxEdit", typeof(ComboBoxEdit), typeof(RepositoryItemComboBox), typeof(BaseEditViewInfo), text, EditImageIndexes.ComboBoxEdit, popup);
            Add("LookUpEdit", typeof(LookUpEdit), typeof(RepositoryItemLookUpEdit), typeof(BaseEditViewInfo), text, EditImageIndexes.LookUpEdit, popup);
            Add("MemoEdit", typeof(MemoEdit), typeof(RepositoryItemMemoEdit), typeof(BaseEditViewInfo), text, EditImageIndexes.MemoEdit, plain);
            Add("MemoExEdit", typeof(MemoExEdit), typeof(RepositoryItemMemoExEdit), typeof(BaseEditViewInfo), text, EditImageIndexes.MemoExEdit, popup);
            Add("ColorEdit", typeof(ColorEdit), typeof(RepositoryItemColorEdit), typeof(ColorEditViewInfo), new ColorEditPainter(), EditImageIndexes.ColorEdit, popup);
            Add("BaseSpinEdit", typeof(BaseSpinEdit), typeof(RepositoryItemBaseSpinEdit), typeof(BaseEditViewInfo), text, EditImageIndexes.SpinEdit, plain);
            Add("SpinEdit", typeof(SpinEdit), typeof(RepositoryItemSpinEdit), typeof(BaseEditViewInfo), text, EditImageIndexes.SpinEdit, plain);
            Add("TimeEdit", typeof(TimeEdit), typeof(RepositoryItemTimeEdit), typeof(BaseEditViewInfo), text, EditImageIndexes.TimeEdit, plain);
            Add("CheckEdit", typeof(CheckEdit), typeof(RepositoryItemCheckEdit), typeof(CheckEditViewInfo), new CheckEditPainter(), EditImageIndexes.CheckEdit, plain);
            Add("RadioGroup", typeof(RadioGroup), typeof(RepositoryItemRadioGroup), typeof(BaseEditViewInfo), text, EditImageIndexes.RadioGroup, plain);
            Add("ProgressBarControl", typeof(ProgressBarBaseControl), typeof(RepositoryItemProgressBar), typeof(BaseEditViewInfo), text, EditImageIndexes.ProgressBarControl, plain);
            Add("MarqueeProgressBarControl", typeof(MarqueeProgressBarControl), typeof(RepositoryItemMarqueeProgressBar), typeof(BaseEditViewInfo), text, EditImageIndexes.MarqueeProgressBarControl, plain);
            Add("TrackBarControl", typeof(TrackBarControl), typeof(RepositoryItemTrackBar), typeof(TrackBarViewInfo), new TrackBarPainter(), EditImageIndexes.TrackBarControl, plain);
        }

        void Add(string name, Type editor, Type properties, Type viewInfo, BaseEditPainter painter, EditImageIndexes image, Type accessible)
        {
            Editors.Add(new EditorClassInfo(name, editor, properties, viewInfo, painter, true, image, accessible));
        }
    }
}

namespace DevExpress.Accessibility
{
    /// <summary>Accessibility of an editor: its display text as the value.</summary>
    public class BaseEditAccessible : Control.ControlAccessibleObject
    {
        public BaseEditAccessible(DevExpress.XtraEditors.BaseEdit edit) : base(edit) { Edit = edit; }
        public DevExpress.XtraEditors.BaseEdit Edit { get; private set; }
        public override string Value { get { return Edit.Properties.GetDisplayText(Edit.EditValue); } set { Edit.EditValue = value; } }
    }

    public class PopupEditAccessible : BaseEditAccessible
    {
        public PopupEditAccessible(DevExpress.XtraEditors.BaseEdit edit) : base(edit) { }
        public override AccessibleRole Role { get { return AccessibleRole.ComboBox; } }
    }
}

namespace DevExpress.XtraEditors
{
    /// <summary>What an editor needs to print one cell: the printing system, the item, the value and where it goes.</summary>
    public class PrintCellHelperInfo
    {
        public PrintCellHelperInfo(PrintingSystem ps, RepositoryItem item, object editValue, RectangleF rectangle) { PS = ps; Item = item; EditValue = editValue; Rectangle = rectangle; }
        public PrintingSystem PS { get; private set; }
        public RepositoryItem Item { get; private set; }
        public object EditValue { get; private set; }
        public RectangleF Rectangle { get; private set; }
    }
}
