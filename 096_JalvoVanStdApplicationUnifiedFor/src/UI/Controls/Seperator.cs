/*
 * Draws a horizontal bevel across the control's full width, made of a ForeColor line above a
 * ShadowColor line.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Design;

namespace JalvoVan.Std.Application.UnifiedFormDesigner.GUI.UI.Controls
{
    /// <summary>
    /// A bevel style seperator
    /// </summary>
    public class Seperator : Control
    {
        private Color m_shadowColor = SystemColors.HighlightText;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The two lines sit one pixel above the vertical middle and at the middle itself; e.g.
            // a height of 6 puts them at y 2 and y 3.
            e.Graphics.DrawLine(new Pen(ForeColor), 0, Height / 2 - 1, Width, Height / 2 - 1);
            e.Graphics.DrawLine(new Pen(ShadowColor), 0, Height / 2, Width, Height / 2);
        }

        public Color ShadowColor
        {
            get
            {
                return m_shadowColor;
            }
            set
            {
                m_shadowColor = value;
            }
        }
    }
}
