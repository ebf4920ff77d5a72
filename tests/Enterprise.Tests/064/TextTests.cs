/*
 * Checks the catjdgdotobj fonts and images: the string sizes a font reports, and the pixels a
 * drawn label leaves on a white canvas, read back through the System.Drawing bitmap behind the
 * image. The first test keeps all ink inside the measured box and checks its colour. The second
 * checks the row just below the box for an underline.
 */
using System.Drawing;
using com.quavanex.catjdialog;
using com.quavanex.catjdialog.catjdgdotobj;
using com.quavanex.catjdialog.theme;
using Xunit;

namespace Enterprise.Tests.Part064
{
    /// <summary>Text measured and drawn by the catjdgdotobj back end, as the theme's image generators use it.</summary>
    public class TextTests
    {
        [Fact]
        public void LabelIsMeasuredAndDrawnInItsColourWithinItsExtent()
        {
            CATIFont font = CATImageFactory.getFont("DejaVu Sans,0,11");
            // "WW " may be up to 2 pixels narrower than two single W's, which leaves room for
            // spacing between glyphs; the empty string has no width but is 2 pixels taller than
            // one W, e.g. 15 if a W measures 13.
            CATSize one = font.getStringDimension("W"), two = font.getStringDimension("WW "), empty = font.getStringDimension("");
            Assert.True(one.w > 5 && one.h > 8);
            Assert.True(two.w > 2 * one.w - 2);
            Assert.Equal(0, empty.w);
            Assert.Equal(one.h + 2, empty.h);

            CATIImage canvas = CATImageFactory.getImage(40, 30, CATColorFactory.getColor("#ffffff"));
            canvas.getGraphicContext().drawString(font, CATColorFactory.getColor("#ff0000"), "W", 10, 10);

            Bitmap b = (Bitmap)((CATDotImage)canvas).getNative();
            int inked = 0;
            for (int x = 0; x < 40; x++)
                for (int y = 0; y < 30; y++)
                {
                    Color c = b.GetPixel(x, y);
                    if (c.ToArgb() == Color.White.ToArgb())
                        continue;
                    // Every non-white pixel must lie in the box that starts at (10,10) and has the
                    // measured width and height, so drawString has to take its coordinates as the
                    // box's top-left corner.
                    Assert.True(x >= 10 && x < 10 + one.w && y >= 10 && y < 10 + one.h, "ink outside the label at " + x + "," + y);
                    Assert.True(c.R > c.B && c.R > c.G, "not red at " + x + "," + y + ": " + c);
                    inked++;
                }
            Assert.True(inked > 10);
        }

        [Fact]
        public void UnderlinedFontDrawsALineUnderTheLabel()
        {
            // Differs from the first test's font only in the middle field, which the test's name
            // ties to underlining.
            CATIFont font = CATImageFactory.getFont("DejaVu Sans,4,11");
            CATSize one = font.getStringDimension("W");
            CATIImage canvas = CATImageFactory.getImage(40, 30, CATColorFactory.getColor("#ffffff"));
            canvas.getGraphicContext().drawString(font, CATColorFactory.getColor("#ff0000"), "W", 10, 10);

            Bitmap b = (Bitmap)((CATDotImage)canvas).getNative();
            // Row 10 + one.h is the first row below the measured box, and every pixel across the
            // label's width on that row must be inked.
            for (int x = 10; x < 10 + one.w; x++)
                Assert.NotEqual(Color.White.ToArgb(), b.GetPixel(x, 10 + one.h).ToArgb());
        }
    }
}
