/*
 * Wraps a Graphics so callers can fill a rectangle with rounded corners, drawn as one closed path
 * of four quarter arcs.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace JalvoVan.Std.Windows.Forms.SplashScreen
{
	/// <summary>
	/// Drawing helpers missing from Graphics: the rounded background of the movie splash.
	/// </summary>
	internal class ExtendedGraphics
	{
		private Graphics graphics;

		public ExtendedGraphics(Graphics graphics)
		{
			this.graphics = graphics;
		}

		public void FillRoundRectangle(Brush brush, int x, int y, int width, int height, int radius)
		{
			// d is the corner diameter: with radius 10, each arc sits in a 20 by 20 square in its
			// corner, and the arcs run clockwise from the top left.
			int d = radius * 2;
			using (GraphicsPath path = new GraphicsPath())
			{
				path.AddArc(x, y, d, d, 180, 90);
				path.AddArc(x + width - d, y, d, d, 270, 90);
				path.AddArc(x + width - d, y + height - d, d, d, 0, 90);
				path.AddArc(x, y + height - d, d, d, 90, 90);
				path.CloseFigure();
				graphics.FillPath(brush, path);
			}
		}
	}
}
