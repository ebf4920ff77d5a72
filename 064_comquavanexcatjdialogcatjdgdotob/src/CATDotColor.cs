using System;
namespace com.quavanex.catjdialog.catjdgdotobj
{
	public class CATDotColor : com.quavanex.catjdialog.theme.CATIColor
	{
		public CATDotColor(java.lang.Integer r, java.lang.Integer g, java.lang.Integer b)
		{
			// Each component must be 0..255, or FromArgb throws. Alpha is always 255.
			color = System.Drawing.Color.FromArgb(r.intValue(), g.intValue(), b.intValue());
		}
		/// <summary>
 /// return an hexadecimal string presenting the RGB value
 /// </summary>
		public System.String getName()
		{
			// Convert.ToString with base 16 gives no leading zero, so single digits are padded.
			// For example, R=10, G=0, B=255 gives "#0a00ff".
			System.String r = System.Convert.ToString(color.R, 16);
			if (r.Length == 1)
				r = "0" + r;
			System.String g = System.Convert.ToString(color.G, 16);
			if (g.Length == 1)
				g = "0" + g;
			System.String b = System.Convert.ToString(color.B, 16);
			if (b.Length == 1)
				b = "0" + b;
			return "#" + r + g + b;
		}
		/// <summary>
 /// return the red part of the color
 /// </summary>
		public System.Int32 getRed()
		{
			return color.R;
		}
		/// <summary>
 /// return the green part of the color
 /// </summary>
		public System.Int32 getGreen()
		{
			return color.G;
		}
		/// <summary>
 /// return the blue part of the color
 /// </summary>
		public System.Int32 getBlue()
		{
			return color.B;
		}
		
		/// <summary>
 /// return the ".NET" native of that resource
 /// </summary>
		public System.Drawing.Color getNative()
		{
			return color;
		}
		
		private System.Drawing.Color color;
	}
}
