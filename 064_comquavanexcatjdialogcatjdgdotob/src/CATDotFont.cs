using System;
namespace com.quavanex.catjdialog.catjdgdotobj
{
    public class CATDotFont : com.quavanex.catjdialog.theme.CATIFont
    {
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "GetDC")]
        public static extern System.IntPtr GetDC(System.IntPtr hwnd);

        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "ReleaseDC")]
        public static extern int ReleaseDC(System.IntPtr hwnd, System.IntPtr hdc);

        [System.Runtime.InteropServices.DllImport("gdi32.dll", EntryPoint = "GetTextExtentPoint32")]
        public static extern bool GetTextExtentPoint32(System.IntPtr hdc, System.String text, int length, ref System.Drawing.Size size);

        [System.Runtime.InteropServices.DllImport("gdi32.dll", EntryPoint = "SelectObject")]
        public static extern System.IntPtr SelectObject(System.IntPtr hdc, System.IntPtr hgdi);

        private void init()
        {
            System.Drawing.FontStyle fs = System.Drawing.FontStyle.Regular;
            // Bit 1 means bold and bit 2 means italic. Higher bits, such as 4 for underline in
            // drawString, do not change the .NET font.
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
            init();
        }
        public CATSize getStringDimension(System.String label)
        {
            // For a null or empty label, "W" is measured to get a line height. The width is then
            // forced to 0 and the height gets 2 extra pixels.
            bool defaultString = (label == null || label.Length == 0);
            System.String str = (!defaultString ? label.ToString() : "W");
            System.Drawing.Size dim = new System.Drawing.Size(0, 0);
            // ToHfont creates a new GDI font handle on every call. The screen DC (hwnd zero) is
            // used only for measuring.
            System.IntPtr hfont = font.ToHfont();
            System.IntPtr hDC = com.quavanex.catjdialog.catjdgdotobj.CATDotFont.GetDC(System.IntPtr.Zero);
            // The font is selected into the screen DC and restored before ReleaseDC, so the DC is
            // returned in its original state.
            System.IntPtr oldFont = com.quavanex.catjdialog.catjdgdotobj.CATDotFont.SelectObject(hDC, hfont);
            GetTextExtentPoint32(hDC, str, str.Length, ref dim);
            com.quavanex.catjdialog.catjdgdotobj.CATDotFont.SelectObject(hDC, oldFont);
            com.quavanex.catjdialog.catjdgdotobj.CATDotFont.ReleaseDC(System.IntPtr.Zero, hDC);
            if (defaultString)
            {
                dim.Width = 0;
                dim.Height = dim.Height + 2;
            }
            CATSize cat = new CATSize(dim.Width, dim.Height);
            return cat;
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
            // The style is rebuilt from the .NET font, not from the stored bits. The result is
            // only 0..3, so bit 4 (underline) is never reported here.
            if (fs == (System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))
                st = 3;
            else
                if (fs == System.Drawing.FontStyle.Bold)
                st = 1;
            else
                    if (fs == System.Drawing.FontStyle.Italic)
                st = 2;
            return st;
        }
        public System.Int32 getSize()
        {
            // The size is truncated toward zero. A fractional point size such as 10.5 gives 10.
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
