// Replacement for the commercial DevExpress track bar (TrackBarControl, its view info and painters),
// written around part 039's RepositoryItemTrackBar, TrackBarHelper and TrackBar(Skin)InfoCalculator,
// which lay out the track line, ticks and thumb that this control draws and hit-tests.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors
{
    public static class TrackBarControlUnsafeNativeMethods
    {
        /// <summary>Height (width when vertical) of an auto-sized track bar.</summary>
        public const int PreferredDimension = 45;
    }

    public class TrackBarControl : BaseEdit
    {
        public TrackBarControl() { fEditValue = 0; SetStyle(ControlStyles.Selectable | ControlStyles.UserPaint, true); Size = new Size(104, TrackBarControlUnsafeNativeMethods.PreferredDimension); }
        public override string EditorTypeName { get { return "TrackBarControl"; } }
        public new RepositoryItemTrackBar Properties { get { return base.Properties as RepositoryItemTrackBar; } }
        public int Value { get { return Properties.ConvertValue(EditValue); } set { EditValue = Properties.CheckValue(value); } }
        public event EventHandler ValueChanged { add { Properties.ValueChanged += value; } remove { Properties.ValueChanged -= value; } }

        internal void ChangeStyleHorizontal() { Invalidate(); }
        internal void ChangeStyleVertical() { Invalidate(); }

        TrackBarViewInfo CalcViewInfo()
        {
            var vi = (TrackBarViewInfo)Properties.CreateViewInfo();
            vi.CalcViewInfo(ClientRectangle, EditValue);
            return vi;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            ((TrackBarPainter)Properties.CreatePainter()).Draw(e.Graphics, CalcViewInfo());
            if (Focused) ControlPaint.DrawFocusRectangle(e.Graphics, ClientRectangle);
        }

        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); Focus(); if (e.Button == MouseButtons.Left) Value = CalcViewInfo().ValueAt(e.Location); }
        protected override void OnMouseMove(MouseEventArgs e) { base.OnMouseMove(e); if (e.Button == MouseButtons.Left) Value = CalcViewInfo().ValueAt(e.Location); }
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }
        protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            var p = Properties;
            switch (e.KeyCode)
            {
                case Keys.Left: case Keys.Down: Value -= p.SmallChange; break;
                case Keys.Right: case Keys.Up: Value += p.SmallChange; break;
                case Keys.PageDown: Value -= p.LargeChange; break;
                case Keys.PageUp: Value += p.LargeChange; break;
                case Keys.Home: Value = p.Minimum; break;
                case Keys.End: Value = p.Maximum; break;
            }
        }
    }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    /// <summary>
    /// Layout of a track bar in "horizontal" coordinates (X along the track, Y across it); the
    /// TrackBarHelper turns them for a vertical bar.
    /// </summary>
    public class TrackBarViewInfo : BaseEditViewInfo
    {
        public const int TrackLineOffsetY = 8;
        public TrackBarViewInfo(RepositoryItemTrackBar item) : base(item) { }
        public new RepositoryItemTrackBar Item { get { return (RepositoryItemTrackBar)base.Item; } }
        public TrackBarHelper TrackBarHelper { get; private set; }
        public TrackBarObjectPainter TrackPainter { get; private set; }
        internal TrackBarInfoCalculator Calculator { get; private set; }
        public TickStyle TickStyle { get { return Item.TickStyle; } }
        public int TrackLineCriticalHeight { get { return 20; } }
        public int ThumbCriticalHeight { get { return 21; } }
        public Rectangle ThumbBounds { get; private set; }
        public Rectangle TrackLineRect { get; private set; }
        public Rectangle PointsRect { get; private set; }
        public Point ThumbPos { get; private set; }

        /// <summary>A length designed for criticalHeight, shrunk in proportion when the client is lower.</summary>
        public int ScaleValue(int clientHeight, int criticalHeight, int value)
        {
            return clientHeight >= criticalHeight || criticalHeight <= 0 ? value : value * clientHeight / criticalHeight;
        }
        public int ScaleValue(int clientHeight, int criticalHeight, int value, int preferredDimension)
        {
            return ScaleValue(Math.Min(clientHeight, preferredDimension), criticalHeight, value);
        }

        public override void CalcViewInfo(Rectangle bounds, object editValue)
        {
            base.CalcViewInfo(bounds, editValue);
            bool skin = LookAndFeel.ActiveLookAndFeel.Style == LookAndFeelStyle.Skin;
            TrackPainter = skin ? new SkinTrackBarObjectPainter() : new TrackBarObjectPainter();
            Calculator = skin ? new TrackBarSkinInfoCalculator(this, (SkinTrackBarObjectPainter)TrackPainter) : new TrackBarInfoCalculator(this, TrackPainter);
            TrackBarHelper = new TrackBarHelper(this);
            ThumbBounds = TrackBarHelper.IsHorizontal ? new Rectangle(0, 0, 11, 21) : new Rectangle(0, 0, 21, 11);
            TrackLineRect = Calculator.CalcTrackLineRect();
            ThumbPos = new Point(PositionOf(Item.ConvertValue(editValue)), TrackLineRect.Y + TrackLineRect.Height / 2);
            PointsRect = Calculator.CalcPointsRect();
        }

        /// <summary>X of a value along the track line.</summary>
        public int PositionOf(int value)
        {
            int range = Item.Maximum - Item.Minimum;
            return TrackLineRect.X + (range == 0 ? 0 : TrackLineRect.Width * (value - Item.Minimum) / range);
        }

        /// <summary>The value nearest to a point of the control.</summary>
        public int ValueAt(Point p)
        {
            int x = TrackBarHelper.IsHorizontal ? p.X : ClientRect.Height - p.Y;
            int range = Item.Maximum - Item.Minimum;
            if (TrackLineRect.Width <= 0) return Item.Minimum;
            return Item.CheckValue(Item.Minimum + (int)Math.Round((double)(x - TrackLineRect.X) * range / TrackLineRect.Width));
        }
    }
}

namespace DevExpress.XtraEditors.Drawing
{
    public class TrackBarObjectPainter
    {
        public virtual int PointsRectOffsetX(TrackBarViewInfo viewInfo) { return 0; }
        public virtual int PointsRectWidth(TrackBarViewInfo viewInfo) { return viewInfo.TrackLineRect.Width; }
    }

    /// <summary>
    /// Adds nothing to the base painter in this stub, whereas the DevExpress skin painter draws the
    /// track and thumb from the active skin's images.
    /// </summary>
    public class SkinTrackBarObjectPainter : TrackBarObjectPainter { }

    public class TrackBarPainter : BaseEditPainter
    {
        /// <summary>Thumb outline as offsets from the thumb position: a pentagon pointing to the ticks.</summary>
        static readonly int[,] thumbOffsets = { { -5, -10 }, { 5, -10 }, { 5, 5 }, { 0, 10 }, { -5, 5 } };

        /// <summary>
        /// Draws with system brushes and ControlPaint whatever the look and feel, unlike
        /// DevExpress, which paints a skinned track bar when a skin is active.
        /// </summary>
        public override void Draw(Graphics g, BaseEditViewInfo viewInfo)
        {
            var vi = (TrackBarViewInfo)viewInfo;
            var helper = vi.TrackBarHelper;
            var line = helper.Rotate(vi.TrackLineRect);
            g.FillRectangle(SystemBrushes.ControlLight, line);
            ControlPaint.DrawBorder3D(g, line, Border3DStyle.SunkenOuter);
            if (vi.TickStyle != TickStyle.None)
            {
                var item = vi.Item;
                for (int v = item.Minimum; v <= item.Maximum; v += item.TickFrequency)
                {
                    int x = vi.PositionOf(v);
                    g.DrawLine(SystemPens.ControlDark, helper.RotateAndMirror(new Point(x, vi.PointsRect.Y), 0, false), helper.RotateAndMirror(new Point(x, vi.PointsRect.Y + 3), 0, false));
                }
            }
            var polygon = new Point[thumbOffsets.GetLength(0)];
            vi.Calculator.TransformPoints(thumbOffsets, polygon);
            g.FillPolygon(SystemBrushes.Control, polygon);
            g.DrawPolygon(SystemPens.ControlDarkDark, polygon);
        }
    }
}

namespace DevExpress.Skins
{
    /// <summary>
    /// The vertical alignments under the name skin-aware layout code (part 039's track bar
    /// calculator, which imports DevExpress.Skins but not DevExpress.Utils) refers to them by.
    /// </summary>
    public static class VertAlignment
    {
        public const DevExpress.Utils.VertAlignment Default = DevExpress.Utils.VertAlignment.Default;
        public const DevExpress.Utils.VertAlignment Top = DevExpress.Utils.VertAlignment.Top;
        public const DevExpress.Utils.VertAlignment Center = DevExpress.Utils.VertAlignment.Center;
        public const DevExpress.Utils.VertAlignment Bottom = DevExpress.Utils.VertAlignment.Bottom;
    }
}
