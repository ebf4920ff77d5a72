/*
 * Draws a Windows Forms menu item itself so a small icon can sit in a left column beside the text,
 * with a right-aligned shortcut. Init turns on owner drawing and hooks MeasureItem and DrawItem.
 * On measure, CalcHeight and CalcWidth size the item from the system small-icon size and the menu
 * font. On draw, the background, then the icon, then the text are painted in that order. An item
 * whose text is "-" is sized and drawn as a separator line.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using JalvoVan.Std.Bom.UI.Logic;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.UI
{
    internal class IconMenuItem : MenuItem
    {
        /// <summary>
        /// Height in pixels of a separator item, used instead of the icon/font calculation.
        /// </summary>
        private const int SeparatorHeight = 8;
        private const int BorderWidth = 1;
        private const int BorderSize = 2;
        private const int ButtonBorderSize = 2;
        private const int LBufferWidth = 15;
        /// <summary>
        /// Gap in pixels between the item text and the shortcut text in the measured width.
        /// </summary>
        private const int ShortcutBufferSize = 20;

        private IIcon menuIcon;
        /// <summary>
        /// Width of the icon column: icon width plus the icon frame and button border, e.g. 16 + 2
        /// + 2 = 20 for 16-pixel icons. Text is drawn this far from the left edge.
        /// </summary>
        private int ImageBufferSize = SystemInformation.SmallIconSize.Width + BorderSize + ButtonBorderSize;

        private void Init(IIcon icon)
        {
            menuIcon = icon;
            OwnerDraw = true;
            MeasureItem += IconMenuItem_MeasureItem;
            DrawItem += IconMenuItem_DrawItem;
        }

        public IconMenuItem(string text, EventHandler onClick, IIcon icon)
            : base(text, onClick)
        {
            Init(icon);
        }


        private int CalcHeight()
        {
            if (Text == "-")
                return SeparatorHeight;
            // Height is the larger of icon-plus-frame and font-plus-border: with 16-pixel icons
            // and a 15-pixel font, 18 > 15, so the item is 16 + 2 + 1 = 19 pixels high.
            if ((SystemInformation.SmallIconSize.Height + BorderSize) > SystemInformation.MenuFont.Height)
                return SystemInformation.SmallIconSize.Height + BorderSize + BorderWidth;
            else
                return SystemInformation.MenuFont.Height + BorderSize;
        }

        public int CalcWidth(Graphics graphics)
        {
            StringFormat format = new StringFormat();
            format.HotkeyPrefix = HotkeyPrefix.Show;
            // Measured with hotkey prefixes shown, as DrawText renders them, and laid out within
            // 1000 pixels.
            SizeF sizeF = graphics.MeasureString(Text, SystemInformation.MenuFont, 1000, format);
            int menuTextWidth = (int) sizeF.Width;

            int menuShortcutTextWidth = (int) graphics.MeasureString(ShortcutText, SystemInformation.MenuFont, 1000, format).Width;
            // Items directly under a MainMenu are sized by their text alone; other items add the
            // icon column, the 20-pixel gap and the shortcut width.
            if (Parent is MainMenu)
                return menuTextWidth;
            else
                return ImageBufferSize + menuTextWidth + ShortcutBufferSize + menuShortcutTextWidth;
        }

        private string ShortcutText
        {
            get
            {
                if (HasShortcut())
                {
                    string ret = string.Empty;
                    // Shortcut values are built from Keys flags, so the cast yields a key
                    // combination that the Keys type converter can turn into text.
                    Keys keys = (Keys) ((int) Shortcut);
                    // The text is prefixed with a tab character; the property is null when
                    // HasShortcut is false.
                    ret = System.Convert.ToChar(Keys.Tab) + TypeDescriptor.GetConverter(keys.GetType()).ConvertToString(keys);
                    return ret;
                }
                return null;
            }
        }

        private void IconMenuItem_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            e.ItemHeight = CalcHeight();
            e.ItemWidth = CalcWidth(e.Graphics);
        }

        private void IconMenuItem_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Selection is read from the DrawItemState flags on each draw and passed to every
            // step.
            DrawBackground(e.Graphics, e.Bounds, (e.State & DrawItemState.Selected) == DrawItemState.Selected);
            if (Text == "-")
                DrawSeparator(e.Graphics, e.Bounds);
            else
            {
                DrawBitmap(e.Graphics, e.Bounds, (e.State & DrawItemState.Selected) == DrawItemState.Selected);
                DrawText(e.Graphics, e.Bounds, (e.State & DrawItemState.Selected) == DrawItemState.Selected);
            }
        }

        private void DrawBackground(Graphics graphics, Rectangle bounds, bool selected)
        {
            Brush brush = SystemBrushes.Highlight;
            Rectangle tmpRect = bounds;
            if (selected)
            {
                // With an icon set, the highlight starts past the icon column so it leaves the
                // icon area unfilled. A NullIcon is non-null, so it shifts the highlight too.
                if (menuIcon != null)
                    tmpRect.X += ImageBufferSize;
            }
            else
                brush = SystemBrushes.Menu;
            graphics.FillRectangle(brush, tmpRect);
        }

        private void DrawBitmap(Graphics graphics, Rectangle bounds, bool selected)
        {
            // NullIcon items leave the icon column empty.
            if (menuIcon is NullIcon)
                return;
            // Builds an 18x18 frame (for 16-pixel icons) at the left edge, centred vertically. For
            // a 19-pixel item, (19 - 16 - 2) / 2 = 0 in integer division, so the frame sits at the
            // top.
            Rectangle tmpRect = new Rectangle(
                bounds.Left,
                bounds.Top + (bounds.Height - SystemInformation.SmallIconSize.Height - BorderSize) / 2,
                SystemInformation.SmallIconSize.Width + BorderSize,
                SystemInformation.SmallIconSize.Height + BorderSize);

            Rectangle imageRect = new Rectangle(tmpRect.Location, tmpRect.Size);
            // Shrinking by one pixel on each side keeps the image inside the frame, clear of the
            // button border.
            imageRect.Inflate(-BorderWidth, -BorderWidth);

            // A selected item shows a raised button behind the image.
            if (selected)
                DrawImageButton(graphics, tmpRect);

            Image tmpImage = menuIcon.Icon;
            graphics.DrawImage(tmpImage, imageRect, 0, 0, tmpImage.Width, tmpImage.Height,
                               GraphicsUnit.Pixel);
        }

        private void DrawImageButton(Graphics graphics, Rectangle tmpRect)
        {
            // White along the left and top edges and GrayText along the right and bottom give the
            // raised look.
            graphics.DrawLines(new Pen(Color.White), new Point[]
                                                      {
                                                          new Point(tmpRect.Left, tmpRect.Bottom - BorderWidth),
                                                          new Point(tmpRect.Left, tmpRect.Top),
                                                          new Point(tmpRect.Right - BorderWidth, tmpRect.Top),
                                                      });

            graphics.DrawLines(new Pen(SystemColors.GrayText), new Point[]
                                                                {
                                                                    new Point(tmpRect.Right, tmpRect.Top),
                                                                    new Point(tmpRect.Right, tmpRect.Bottom),
                                                                    new Point(tmpRect.Left, tmpRect.Bottom),
                                                                });
        }

        private void DrawText(Graphics graphics, Rectangle bounds, bool selected)
        {
            Font menuFont = SystemInformation.MenuFont;
            SolidBrush textBrush;
            if (!Enabled)
                textBrush = new SolidBrush(SystemColors.GrayText);
            else if (selected)
                textBrush = new SolidBrush(SystemColors.HighlightText);
            else
                textBrush = new SolidBrush(SystemColors.MenuText);
            StringFormat format = new StringFormat();
            format.HotkeyPrefix = HotkeyPrefix.Show;
            // Disabled, unselected text is first drawn in white one pixel down and right, so the
            // gray text drawn next looks etched.
            if (!Enabled && !selected)
                graphics.DrawString(Text, menuFont, new SolidBrush(Color.White), bounds.Left + ImageBufferSize + 1,
                                    bounds.Top + (bounds.Height - menuFont.Height) / 2 + 1, format);
            graphics.DrawString(Text, menuFont, textBrush,
                                bounds.Left + ImageBufferSize,
                                bounds.Top + (bounds.Height - menuFont.Height) / 2,
                                format);
            if (!IsTopLevel() || !HasShortcut())
            {
                // The right-to-left flag lays the shortcut out leftward from its x position, so it
                // ends LBufferWidth (15) pixels in from the item width.
                StringFormat rightFormt = new StringFormat();
                rightFormt.HotkeyPrefix = HotkeyPrefix.Show;
                rightFormt.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
                graphics.DrawString(ShortcutText, menuFont, textBrush,
                                    bounds.Width - LBufferWidth,
                                    bounds.Top + (bounds.Height - menuFont.Height) / 2,
                                    rightFormt);
            }
        }

        private bool IsTopLevel()
        {
            return Parent is MainMenu;
        }

        private bool HasShortcut()
        {
            return ShowShortcut && Shortcut != Shortcut.None;
        }

        private void DrawSeparator(Graphics graphics, Rectangle bounds)
        {
            Pen pen = new Pen(SystemColors.ControlDark);
            int x1 = bounds.Left + 1;
            // The line runs from one pixel inside the left edge across the width minus BorderSize,
            // at half the item height.
            int x2 = x1 + bounds.Width - BorderSize;
            int y = bounds.Top + bounds.Height / 2;
            graphics.DrawLine(pen, x1, y, x2, y);
            pen.Dispose();
        }
    }
}
