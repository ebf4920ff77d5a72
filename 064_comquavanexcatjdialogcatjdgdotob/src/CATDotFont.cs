/*
 * Wraps a System.Drawing.Font built from a family name, a size and style bits (1 bold, 2 italic, 4
 * underline), and measures strings with it. The constructor stores the three values and then calls
 * init, which builds the .NET font. getFamily, getStyle and getSize read back from that font,
 * while the underline bit lives only in the stored style. The shared textFormat is also used by
 * CATDotImage.drawString, so measured and drawn text use the same layout.
 */
using System;
namespace com.quavanex.catjdialog.catjdgdotobj
{
    public class CATDotFont : com.quavanex.catjdialog.theme.CATIFont
    {
        /// <summary>Text is measured and drawn as GDI does: the advance width without GDI+'s padding, trailing spaces included.</summary>
        internal static readonly System.Drawing.StringFormat textFormat = new System.Drawing.StringFormat(System.Drawing.StringFormat.GenericTypographic) { FormatFlags = System.Drawing.StringFormatFlags.MeasureTrailingSpaces | System.Drawing.StringFormatFlags.NoClip };

        private void init()
        {
            System.Drawing.FontStyle fs = System.Drawing.FontStyle.Regular;
            // Bits 1 and 2 are tested separately, so style 3 gives Bold | Italic; bit 4 never
            // reaches the .NET font.
            if ((style & 1) != 0)
                fs = fs | System.Drawing.FontStyle.Bold;
            if ((style & 2) != 0)
                fs = fs | System.Drawing.FontStyle.Italic;
            font = new System.Drawing.Font(family, System.Convert.ToSingle(size), fs);
        }
        public CATDotFont(System.String iFamily, java.lang.Integer iStyle, java.lang.Integer iSize)
        {
            family = iFamily;
            style = iStyle.intValue();
            size = iSize.intValue();
            // init reads family, style and size, so it must run after all three are assigned.
            init();
        }
        public CATSize getStringDimension(System.String label)
        {
            // A null or empty label is measured as "W" so the result still carries a line height.
            bool defaultString = (label == null || label.Length == 0);
            System.String str = (!defaultString ? label.ToString() : "W");
            System.Drawing.Size dim;
            // Measured on a screen-resolution Graphics, rounded up to whole pixels.
            using (System.Drawing.Bitmap screen = new System.Drawing.Bitmap(1, 1))
            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(screen))
                dim = System.Drawing.Size.Ceiling(g.MeasureString(str, font, System.Drawing.PointF.Empty, textFormat));
            if (defaultString)
            {
                dim.Width = 0;
                dim.Height = dim.Height + 2;
            }
            return new CATSize(dim.Width, dim.Height);
        }
        public System.String getFamily()
        {
            return font.FontFamily.Name;
        }
        public bool canDisplay(System.String s)
        {
            return true;
        }
        public System.Int32 getStyle()
        {
            System.Int32 st = 0;
            System.Drawing.FontStyle fs = font.Style;
            // Bold and italic are rebuilt from the .NET font; bit 4 (underline), which the .NET
            // font does not carry, comes from the stored bits.
            if (fs == (System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))
                st = 3;
            else
                if (fs == System.Drawing.FontStyle.Bold)
                st = 1;
            else
                    if (fs == System.Drawing.FontStyle.Italic)
                st = 2;
            // For example, a bold font with stored style 5 gives 1 | (5 & 4) = 5.
            return st | (style & 4);
        }
        public System.Int32 getSize()
        {
            // The cast drops any fractional part of the float size.
            return (System.Int32) font.Size;
        }
        /// <summary>
 /// return the ".NET" native of that resource
 /// </summary>
        public System.Drawing.Font getNative()
        {
            return font;
        }
        private System.Drawing.Font font;
        private System.String family;
        private System.Int32 style;
        private System.Int32 size;
    }
}
