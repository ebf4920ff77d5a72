/*
 * Holds a System.Drawing bitmap and also acts as its own drawing target. It is made by loading a
 * file, cutting a region from another CATDotImage, rebuilding one through a pixel filter, or
 * creating a blank image of a given size. Only the blank-size constructor opens a Graphics, so the
 * draw and fill methods do nothing on images made by the other three. Every CATI font, colour and
 * image passed in is cast to its CATDot class to reach the .NET object. The bitmap can be written
 * to a Java-style output stream as JPEG or PNG bytes.
 */
using System;
namespace com.quavanex.catjdialog.catjdgdotobj
{
	public class CATDotImage : com.quavanex.catjdialog.theme.CATIImage, com.quavanex.catjdialog.theme.CATIGraphicContext
	{	
		public CATDotImage(java.io.File file)
		{
			System.String path = file.ToString();
			image = new System.Drawing.Bitmap(path);
		}
		public CATDotImage(com.quavanex.catjdialog.theme.CATIImage img, java.lang.Integer x, java.lang.Integer y, java.lang.Integer w, java.lang.Integer h)
		{
			System.Drawing.Image nativeImage = ((com.quavanex.catjdialog.catjdgdotobj.CATDotImage) img).getNative();
			System.Drawing.Bitmap bitmap = (System.Drawing.Bitmap) nativeImage;
			// The source must hold a Bitmap, and the rectangle must lie inside it; the region is
			// copied into a new 32-bit ARGB bitmap.
			image = bitmap.Clone(new System.Drawing.Rectangle(x.intValue(), y.intValue(), w.intValue(), h.intValue()), System.Drawing.Imaging.PixelFormat.Format32bppArgb);
		}
		public CATDotImage(com.quavanex.catjdialog.theme.CATIImage img, com.quavanex.catjdialog.theme.CATIImageFilter filter)
		{
			System.Drawing.Image nativeImage = ((com.quavanex.catjdialog.catjdgdotobj.CATDotImage) img).getNative();
			System.Drawing.Bitmap tmpBitmap, bitmap = (System.Drawing.Bitmap) nativeImage;
            // The output is always 32-bit ARGB, so alpha returned by the filter is kept.
            tmpBitmap = new System.Drawing.Bitmap(bitmap.Width, bitmap.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			int i, j;
			for (i = 0; i < bitmap.Width; i++)
			{
				for (j = 0; j < bitmap.Height; j++)
				{
					// Each pixel's ARGB value goes to filterRGB with its coordinates, and the
					// returned int becomes the new ARGB value at the same place.
					System.Int32 colorArgb = bitmap.GetPixel(i, j).ToArgb();
					tmpBitmap.SetPixel(i, j, System.Drawing.Color.FromArgb(filter.filterRGB(i, j, colorArgb)));
				}
			}
			image = tmpBitmap;
		}
		public CATDotImage(java.lang.Integer w, java.lang.Integer h, com.quavanex.catjdialog.theme.CATIColor iTransparentColor)
		{
			image = new System.Drawing.Bitmap(w.intValue(), h.intValue(), System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			System.Drawing.Graphics graphsource;
			graphsource = System.Drawing.Graphics.FromImage(image);
            // Keeping this Graphics is what enables drawString, drawImage and fillRect on this
            // image.
            graphicContext = graphsource;
			// With a null colour the bitmap is left unfilled.
			if (iTransparentColor != null)
			{
				transparentColor = iTransparentColor;
				graphsource.FillRectangle(new System.Drawing.SolidBrush(((com.quavanex.catjdialog.catjdgdotobj.CATDotColor) iTransparentColor).getNative()), 0, 0, w.intValue(), h.intValue());
			}
		}
		/// <summary>
 /// return the object used to access to the image's representation
 /// </summary>
		public com.quavanex.catjdialog.theme.CATIGraphicContext getGraphicContext()
		{
			// The image itself is the context; drawing calls go to the Graphics held in
			// graphicContext.
			return this;
		}
		public System.Int32 getWidth()
		{
			return image.Width;
		}
		public System.Int32 getHeight()
		{
			return image.Height;
		}
		
		/// <summary>
 /// return the ".NET" native of that resource
 /// </summary>
		public System.Drawing.Image getNative()
		{
			return image;
		}

        public void drawString(com.quavanex.catjdialog.theme.CATIFont font, com.quavanex.catjdialog.theme.CATIColor color, System.String label, int x, int y)
		{
			if (graphicContext != null)
            {
				System.Drawing.Font nativeFont = ((com.quavanex.catjdialog.catjdgdotobj.CATDotFont) font).getNative();
				System.Drawing.Color nativeColor = ((com.quavanex.catjdialog.catjdgdotobj.CATDotColor) color).getNative();
				// The glyphs are drawn over what is already in the image, their cell's top-left at (x, y).
				graphicContext.DrawString(label, nativeFont, new System.Drawing.SolidBrush(nativeColor), x, y, com.quavanex.catjdialog.catjdgdotobj.CATDotFont.textFormat);
                // Bit 4 of the style is underline. It is drawn as a line at the text height, in the
                // same colour.
                if ((font.getStyle() & 4) != 0)
				{
					// The underline runs at y plus the measured height, from x to x plus the
					// measured width; text at y = 10 with height 15 is underlined at y = 25.
					CATSize stringDimension = font.getStringDimension(label);
					graphicContext.DrawLine(new System.Drawing.Pen(nativeColor), x, y + stringDimension.h, x + stringDimension.w, y + stringDimension.h);
				}
			}
		}

		public void drawImage(com.quavanex.catjdialog.theme.CATIImage img, int x, int y)
		{
			if (graphicContext != null)
			{
				System.Drawing.Image nativeImage = ((com.quavanex.catjdialog.catjdgdotobj.CATDotImage) img).getNative();
                // Passing the image's own width and height draws it at its pixel size.
                graphicContext.DrawImage(nativeImage, x, y, nativeImage.Width, nativeImage.Height);
			}
		}
        
		public void drawImage(com.quavanex.catjdialog.theme.CATIImage img, int x, int y, int w, int h)
		{
			if (graphicContext != null)
			{
				System.Drawing.Image nativeImage = ((com.quavanex.catjdialog.catjdgdotobj.CATDotImage) img).getNative();
				System.Drawing.GraphicsUnit nativeGraphicsUnit = System.Drawing.GraphicsUnit.Pixel;
				System.Drawing.Imaging.ImageAttributes imageAttributes = new System.Drawing.Imaging.ImageAttributes();
				imageAttributes.SetWrapMode(System.Drawing.Drawing2D.WrapMode.Tile);
				// The whole source image is stretched into the w by h rectangle at (x, y),
				// measured in pixels, using tile wrap mode.
				graphicContext.DrawImage(nativeImage, new System.Drawing.Rectangle(x, y, w, h), 0, 0, nativeImage.Width, nativeImage.Height, nativeGraphicsUnit, imageAttributes);
			}
		}

		public void fillRect(com.quavanex.catjdialog.theme.CATIColor color, int x, int y, int w, int h)
		{
			if (graphicContext != null)
				graphicContext.FillRectangle(new System.Drawing.SolidBrush(((com.quavanex.catjdialog.catjdgdotobj.CATDotColor) color).getNative()), x, y, w, h);
		}
		public void encodeJPEG(java.io.OutputStream iStream)
		{
            // The image is encoded into memory first, then copied into the caller's stream.
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
			System.Drawing.Imaging.ImageCodecInfo codecInfo = GetEncoderInfo("image/jpeg");
			System.Drawing.Imaging.EncoderParameters encoderParams = new System.Drawing.Imaging.EncoderParameters(1);
            // The only encoder parameter is quality 100.
            encoderParams.Param[0] = new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 100L);
			image.Save(ms, codecInfo, encoderParams);
			byte[] buffer = ms.ToArray();
			sbyte[] output;
			output = new sbyte[buffer.Length];
			// Each byte is reinterpreted as signed for the sbyte-based write; the bit pattern is
			// unchanged, so 0xFF becomes -1.
			for (int i = 0; i < buffer.Length; i++)
				output[i] = (sbyte) buffer[i];
			iStream.write(output, 0, output.Length);
		}
		public void encodePNG(java.io.OutputStream iStream)
		{
			System.IO.MemoryStream ms = new System.IO.MemoryStream();
			// PNG is saved the same way, with the same quality parameter passed to its encoder.
			System.Drawing.Imaging.ImageCodecInfo codecInfo = GetEncoderInfo("image/png");
			System.Drawing.Imaging.EncoderParameters encoderParams = new System.Drawing.Imaging.EncoderParameters(1);
			encoderParams.Param[0] = new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 100L);
			image.Save(ms, codecInfo, encoderParams);
			byte[] buffer = ms.ToArray();
			sbyte[] output;
			output = new sbyte[buffer.Length];
			for (int i = 0; i < buffer.Length; i++)
				output[i] = (sbyte) buffer[i];
			iStream.write(output, 0, output.Length);
		}
		
		/// <summary>
		/// Searches the installed encoders by exact MIME type and returns the first match, or null
		/// if none matches.
		/// </summary>
		private static System.Drawing.Imaging.ImageCodecInfo GetEncoderInfo(System.String mimeType)
		{
            int j;
			System.Drawing.Imaging.ImageCodecInfo[] encoders;
			encoders = System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders();
			for (j = 0; j < encoders.Length; ++j)
				if (encoders[j].MimeType == mimeType)
					return encoders[j];
            return null;
		}
		private System.Drawing.Image image;
        /// <summary>
        /// Stays null unless the blank-size constructor ran, which makes the draw and fill methods
        /// no-ops.
        /// </summary>
        private System.Drawing.Graphics graphicContext = null;
        private com.quavanex.catjdialog.theme.CATIColor transparentColor = null;
	}
}
