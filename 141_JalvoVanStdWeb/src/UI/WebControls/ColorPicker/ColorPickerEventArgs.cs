/*
 * Carries a picked color to event handlers; it is set in the constructor and only read afterwards.
 */
namespace JalvoVan.Std.Web.UI.WebControls.ColorPicker
{
	using System;
	using System.Drawing;

	public class ColorPickerEventArgs : EventArgs
	{
		private Color color;

		public ColorPickerEventArgs(Color color)
		{
			this.color = color;
		}

		public Color Color
		{
			get { return color; }
		}
	}
}
