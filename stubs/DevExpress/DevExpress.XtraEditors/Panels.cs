// Replacement for the commercial DevExpress.XtraEditors container and label controls (XtraForm,
// XtraUserControl, PanelControl, GroupControl, LabelControl, SimpleButton): System.Windows.Forms
// controls that apply a DevExpress appearance and keep a look-and-feel setting.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    internal static class AppearanceHelper
    {
        /// <summary>Copies the used colours and font of an appearance onto a control.</summary>
        public static void Apply(Control control, AppearanceObject a)
        {
            // A transparent back colour is skipped: WinForms controls without that style refuse it.
            // A transparent fore colour too: the child labels would inherit it and draw no text.
            if (a.Options.UseBackColor && a.BackColor != Color.Transparent) control.BackColor = a.BackColor;
            if (a.Options.UseForeColor && a.ForeColor != Color.Transparent) control.ForeColor = a.ForeColor;
            if (a.Options.UseFont && a.Font != null) control.Font = a.Font;
            control.Invalidate();
        }
    }

    public class XtraForm : Form
    {
        public XtraForm() { Appearance.Changed += (s, e) => AppearanceHelper.Apply(this, Appearance); }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    public class XtraUserControl : UserControl
    {
        public XtraUserControl() { Appearance.Changed += (s, e) => AppearanceHelper.Apply(this, Appearance); }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    /// <summary>A panel with a DevExpress border style; paints its appearance image, if any, at the top left.</summary>
    public class PanelControl : Panel, ISupportInitialize
    {
        BorderStyles borderStyle;
        public PanelControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
            Appearance.Changed += (s, e) => AppearanceHelper.Apply(this, Appearance);
        }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : value == BorderStyles.Style3D ? System.Windows.Forms.BorderStyle.Fixed3D : System.Windows.Forms.BorderStyle.FixedSingle; }
        }
        public void BeginInit() { }
        public void EndInit() { }
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            if (Appearance.Image != null) e.Graphics.DrawImage(Appearance.Image, 0, 0, Appearance.Image.Width, Appearance.Image.Height);
        }
    }

    /// <summary>A panel with its caption (Text) in a band along the top.</summary>
    public class GroupControl : PanelControl
    {
        public GroupControl() { base.BorderStyle = BorderStyles.Simple; Padding = new Padding(2, CaptionHeight, 2, 2); }
        int CaptionHeight { get { return Font.Height + 6; } }
        public bool ShowCaption { get; set; } = true;
        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
        public override string Text { get { return base.Text; } set { base.Text = value; Invalidate(); } }
        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); Padding = new Padding(2, ShowCaption ? CaptionHeight : 2, 2, 2); }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!ShowCaption) return;
            var band = new Rectangle(0, 0, Width, CaptionHeight);
            using (var brush = new SolidBrush(SystemColors.ControlLight)) e.Graphics.FillRectangle(brush, band);
            TextRenderer.DrawText(e.Graphics, Text, Font, band, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
        }
    }

    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    /// <summary>A label that sizes itself by AutoSizeMode and aligns/wraps its text by Appearance.TextOptions.</summary>
    public class LabelControl : Label
    {
        LabelAutoSizeMode autoSizeMode = LabelAutoSizeMode.Default;
        public LabelControl()
        {
            AutoSize = true;
            Appearance.Changed += (s, e) => { AppearanceHelper.Apply(this, Appearance); ApplyTextOptions(); };
        }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public new LabelAutoSizeMode AutoSizeMode
        {
            get { return autoSizeMode; }
            set { autoSizeMode = value; base.AutoSize = value == LabelAutoSizeMode.Horizontal || value == LabelAutoSizeMode.Default; FitHeight(); }
        }
        void ApplyTextOptions()
        {
            if (Appearance.Options.UseTextOptions) TextAlign = Appearance.TextOptions.ToContentAlignment();
            if (Appearance.Options.UseImage) Image = Appearance.Image;
        }
        /// <summary>With vertical auto size the width stays and the height follows the wrapped text.</summary>
        void FitHeight()
        {
            if (autoSizeMode != LabelAutoSizeMode.Vertical || Width <= 0) return;
            int h = TextRenderer.MeasureText(Text ?? string.Empty, Font, new Size(Width, int.MaxValue), TextFormatFlags.WordBreak).Height;
            if (h > 0 && h != Height) Height = h;
        }
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); FitHeight(); }
        protected override void OnResize(EventArgs e) { base.OnResize(e); FitHeight(); }
        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); FitHeight(); }
    }

    public class SimpleButton : Button
    {
        public SimpleButton() { Appearance.Changed += (s, e) => AppearanceHelper.Apply(this, Appearance); }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }
}
