/*
 * Draws a standard label and then a one-pixel border in BorderColor around its client area, on top
 * of the base painting.
 */
namespace JalvoVan.Std.Application.UnifiedFormDesigner.GUI.UI.Controls
{
    using System.Windows.Forms;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Design;

    /// <summary>
    /// A generic label
    /// </summary>
    public class Label : System.Windows.Forms.Label
    {
        #region Fields

        private Color m_borderColor;

        #endregion
        #region Helper methods

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);
            // Width and height are reduced by one so that the outline's right and bottom edges
            // land on the last pixel column and row inside the client area.
            e.Graphics.DrawRectangle(new Pen(m_borderColor), ClientRectangle.X, ClientRectangle.Y, ClientRectangle.Width - 1, ClientRectangle.Height - 1);
        }

        #endregion
        #region Properties

        public Color BorderColor
        {
            get
            {
                return m_borderColor;
            }
            set
            {
                m_borderColor = value;
            }
        }

        #endregion
    }
}
