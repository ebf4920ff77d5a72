/*
 * Shows a drop-down list that keeps its items sorted by a display name and draws each row itself
 * as a bold name followed by a plain type label. AddItem and OnDrawItem both get the name from
 * GetItemName, which picks an Id, a control Name or ToString depending on the item's type.
 * GetItemTypeName supplies the second label. InitLayout switches on variable owner drawing, which
 * is what makes OnMeasureItem and OnDrawItem run, and a highlight-colored border is drawn when the
 * mouse enters.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using JalvoVan.Std.Application.UnifiedFormDesigner.Logic.VC;
using JalvoVan.Std.Application.UnifiedFormDesigner.Logic;

namespace JalvoVan.Std.Application.UnifiedFormDesigner.GUI
{
    /// <summary>
    /// Custom ComboBox
    /// </summary>
    public class ComboBox : System.Windows.Forms.ComboBox
    {
        private IContainer components;

        private Color m_hoverColor = SystemColors.Highlight;

        public ComboBox()
        {
            InitializeComponent();

            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// Adds an item to the list, ensuring alphabetical order
        /// </summary>
        /// <param name="Item"></param>
        public void AddItem(object Item)
        {
            string ItemName = GetItemName(Item);

            string CurrentItemName;

            //  Find position to insert item at to keep list in alphabetical order
            int InsertIndex = 0;
            
            for (InsertIndex = 0; InsertIndex < Items.Count; InsertIndex++)
            {
                CurrentItemName = GetItemName(Items[InsertIndex]);
                // Stops at the first item whose name sorts at or after the new one, so the new
                // item goes before it; e.g. with "Alpha" and "Gamma", adding "Beta" stops at index
                // 1. Items with a null name are passed over, and if nothing stops the loop the
                // item is appended at Items.Count.
                if ((CurrentItemName != null) && (CurrentItemName.CompareTo(ItemName) > -1))
                    break;
            }

            //  After the spot has been determined, insert at that spot
            Items.Insert(InsertIndex, Item);
        }

        protected override void InitLayout()
        {
            base.InitLayout();

            // OwnerDrawVariable makes the base control raise MeasureItem and DrawItem, so each row
            // gets its height and painting from the overrides below; DropDownList keeps users from
            // typing free text.
            DrawMode = DrawMode.OwnerDrawVariable;
            DropDownHeight = 170;
            DropDownStyle = ComboBoxStyle.DropDownList;
            FlatStyle = FlatStyle.Flat;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            DrawBorder();
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);

            //  Fix mouse over error
            if (e.Index < 0)
                return;

            string ItemName = this.GetItemName(Items[e.Index]);

            e.DrawBackground();

            Rectangle ItemNameRectangle = e.Bounds;

            SolidBrush DrawBrush = new SolidBrush((e.State & DrawItemState.Focus) == DrawItemState.Focus ? SystemColors.HighlightText : ForeColor);

            Font ControlNameFont = new Font(Font, FontStyle.Bold);

            //   Draw the ItemName text to the top left corner of the Rectangle
            ItemNameRectangle.Width = (int)e.Graphics.MeasureString(ItemName, ControlNameFont).Width + 3;
            e.Graphics.DrawString(ItemName, ControlNameFont, DrawBrush, ItemNameRectangle);

            //  Draw the ItemTypeName text next to ItemName
            ItemNameRectangle.X = ItemNameRectangle.Width + 2;
            // The type label starts 2 pixels after the name's width, which is the measured bold
            // text plus 3 pixels. It gets the rest of the row less 3 pixels.
            ItemNameRectangle.Width = e.Bounds.Width - ItemNameRectangle.X - 3;
            e.Graphics.DrawString(GetItemTypeName(Items[e.Index]), Font, DrawBrush, ItemNameRectangle);            
        }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            base.OnMeasureItem(e);

            //Set height based on font
            int itemHeight = (int)e.Graphics.MeasureString("X", Font).Height;

            // Row height is one line of the font plus 10% truncated to an int; e.g. a height of 15
            // gives 15 + (int)1.5 = 16.
            e.ItemHeight = itemHeight + (int)(itemHeight * 0.1);
        }

        /// <summary>
        /// The returned text is used both for sorting in AddItem and for the bold label. The checks
        /// run in order, so an item matching several types takes the first match.
        /// </summary>
        private string GetItemName(object item)
        {
            //  Switch action based on object type
            if (item is IProfileCard)
            {
                return ((IProfileCard)item).Id;
            }
            else if (item is IVCTab)
            {
                return ((IVCTab)item).Id;
            }
            else if (item is IVCControl)
            {
                return ((IVCControl)item).Id;
            }
            else if (item is System.Windows.Forms.Control)
            {
                return ((System.Windows.Forms.Control)item).Name;
            }

            return item.ToString();
        }

        private string GetItemTypeName(object item)
        {
            //  Switch action based on object type
            if (item is IProfileCard)
            {
                return "Profile Card";
            }
            else if (item is IVCTab)
            {
                return "Tab";
            }
            else if (item is DsControlBase)
            {
                return ((DsControlBase)item).TypeName;
            }

            // Other items get the trailing run of word characters of their full type name; e.g.
            // "System.Windows.Forms.Button" gives "Button".
            return Regex.Match(item.GetType().ToString(), @"\.*(\w+)$").Groups[1].Value;
        }

        private void DrawBorder()
        {
            // Drawn straight onto the window rather than in OnPaint, so the next repaint of the
            // control paints over this border.
            Graphics g = CreateGraphics();

            Rectangle BorderRectangle = this.ClientRectangle;
            BorderRectangle.Width -= 1;
            BorderRectangle.Height -= 1;

            g.DrawRectangle(new Pen(m_hoverColor), BorderRectangle);            
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
