/*
 * Checks theme skins and an image filter drawn into bitmap images. Theme builds a CATTheme from
 * text lines, and each test paints or filters a small image from CATImageFactory and reads pixels
 * back from its underlying Bitmap.
 */
using System.Drawing;
using com.quavanex.catjdialog.catjdgdotobj;
using com.quavanex.catjdialog.theme;
using Xunit;

namespace Enterprise.Tests.Part161
{
    /// <summary>The theme's skins and filters drawn by the catjdgdotobj back end (064), as the image generators use them.</summary>
    public class ThemeTests
    {
        private static CATTheme Theme(string iLines)
        {
            CATTheme theme = new CATTheme("Test", null);
            theme.load(new java.io.StringReader(iLines));
            return theme;
        }

        [Fact]
        public void FlatSkinPaintsItsBorderAroundItsColour()
        {
            // A flat skin with fill #ff0000, border #0000ff and border width 2.
            CATTheme theme = Theme("# a button\nButton.Normal=flat #ff0000 #0000ff 2\n");
            CATSkin skin = theme.getSkin("Button.Normal");
            CATIImage canvas = CATImageFactory.getImage(10, 10, null);

            skin.paint(canvas.getGraphicContext(), 0, 0, 10, 10);

            Bitmap b = (Bitmap)((CATDotImage)canvas).getNative();
            // A border 2 pixels wide covers columns and rows 0–1 and 8–9, so (1,5) and (9,9) are
            // blue and (2,5) and (7,7) are red.
            Assert.Equal(Color.FromArgb(0, 0, 255).ToArgb(), b.GetPixel(1, 5).ToArgb());
            Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), b.GetPixel(2, 5).ToArgb());
            Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), b.GetPixel(7, 7).ToArgb());
            Assert.Equal(Color.FromArgb(0, 0, 255).ToArgb(), b.GetPixel(9, 9).ToArgb());
            Assert.Equal(2, skin.getMargins().x);
            // An unknown skin name gives the default skin, not null.
            Assert.IsType<CATSkinDefault>(theme.getSkin("Button.Unknown"));
        }

        [Fact]
        public void MaskFilterGreysAnIconAndKeepsItsTransparentPixels()
        {
            CATIImage icon = CATImageFactory.getImage(4, 4, null);
            // Fills the left two columns; the right two stay transparent.
            icon.getGraphicContext().fillRect(CATColorFactory.getColor("#10c020"), 0, 0, 2, 4);

            CATIImage grey = CATImageFactory.getFilteredImage(icon, new CATMaskFilter());

            Bitmap b = (Bitmap)((CATDotImage)grey).getNative();
            // An opaque coloured pixel becomes opaque mid grey (128,128,128), and a transparent
            // one keeps alpha 0.
            Assert.Equal(Color.FromArgb(255, 128, 128, 128).ToArgb(), b.GetPixel(1, 1).ToArgb());
            Assert.Equal(0, b.GetPixel(3, 1).A);
        }
    }
}
