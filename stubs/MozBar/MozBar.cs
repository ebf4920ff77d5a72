// Stand-in for the Pabo.MozBar control library: a pane of image+text items stacked top to bottom, one selected at a time.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Pabo.MozBar
{
    public enum MozItemColor { Background, Border, Text, FocusBackground, FocusBorder, SelectedBackground, SelectedBorder, SelectedText }
    public enum MozItemState { Normal, Focus, Selected }
    public enum MozTextAlign { Bottom, Right, Top }

    [Serializable]
    public struct SCROLLINFO { public int cbSize, fMask, nMin, nMax, nPage, nPos, nTrackPos; }

    public delegate void MozItemEventHandler(object sender, MozItemEventArgs e);

    public class MozItemEventArgs : EventArgs
    {
        public MozItemEventArgs(MozItem item) { MozItem = item; }
        public MozItem MozItem { get; private set; }
    }

    public class ImageCollection
    {
        private readonly MozItem owner;
        private Image normalImage;
        internal ImageCollection(MozItem owner) { this.owner = owner; }
        public Image NormalImage { get { return normalImage; } set { normalImage = value; owner.Invalidate(); } }
    }

    public class ItemColors
    {
        public Color Background { get; set; }
        public Color FocusBackground { get; set; }
        public Color SelectedBackground { get; set; }
        public Color SelectedBorder { get; set; }
        public Color SelectedText { get; set; }
    }

    public class ItemBorderStyles
    {
        public ButtonBorderStyle Focus { get; set; }
        public ButtonBorderStyle Selected { get; set; }
    }

    public class MozItem : Control
    {
        public MozItem() { Images = new ImageCollection(this); Height = 40; Dock = DockStyle.Top; }
        public ImageCollection Images { get; private set; }
        public MozTextAlign TextAlign { get; set; }
        internal MozPane Pane { get; set; }
        public bool Selected { get { return Pane != null && Pane.SelectedItem == this; } }

        public void SelectItem() { if (Pane != null) Pane.Select(this); }

        protected override void OnClick(EventArgs e) { base.OnClick(e); SelectItem(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            var image = Images.NormalImage;
            if (image != null) e.Graphics.DrawImage(image, 2, (Height - image.Height) / 2);
            var left = image == null ? 2 : image.Width + 4;
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(left, 0, Width - left, Height), ForeColor, TextFormatFlags.VerticalCenter);
            if (Selected) ControlPaint.DrawBorder(e.Graphics, ClientRectangle, Pane.ItemColors.SelectedBorder, Pane.ItemBorderStyles.Selected);
        }
    }

    public class MozItemCollection : Collection<MozItem>
    {
        private readonly MozPane pane;
        internal MozItemCollection(MozPane pane) { this.pane = pane; }
        protected override void InsertItem(int index, MozItem item)
        {
            base.InsertItem(index, item);
            item.Pane = pane;
            pane.Controls.Add(item);
            item.BringToFront();
        }
    }

    public class MozPane : ScrollableControl, ISupportInitialize
    {
        public MozPane()
        {
            Items = new MozItemCollection(this);
            ItemColors = new ItemColors();
            ItemBorderStyles = new ItemBorderStyles();
        }
        public MozItemCollection Items { get; private set; }
        public ItemColors ItemColors { get; private set; }
        public ItemBorderStyles ItemBorderStyles { get; private set; }
        public Color BorderColor { get; set; }
        public ImageList ImageList { get; set; }
        public MozItem SelectedItem { get; private set; }
        public event MozItemEventHandler ItemSelected;

        internal void Select(MozItem item)
        {
            var old = SelectedItem;
            SelectedItem = item;
            if (old != null) old.Invalidate();
            item.Invalidate();
            if (ItemSelected != null) ItemSelected(this, new MozItemEventArgs(item));
        }

        // Moves the selection one item up or down (the arrow keys of the pane).
        public void PressUpArrow() { Move(-1); }
        public void PressDownArrow() { Move(1); }
        private void Move(int step)
        {
            if (Items.Count == 0) return;
            int i = SelectedItem == null ? (step > 0 ? -1 : Items.Count) : Items.IndexOf(SelectedItem);
            i += step;
            if (i >= 0 && i < Items.Count) Select(Items[i]);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
