namespace com.quavanex.catjdialog.theme
{
	/// <summary>A colour of the theme; its name is #rrggbb.</summary>
	public interface CATIColor
	{
		string getName();
		int getRed();
		int getGreen();
		int getBlue();
	}

	/// <summary>A font of the theme. Style bits: 1 bold, 2 italic, 4 underline.</summary>
	public interface CATIFont
	{
		string getFamily();
		int getStyle();
		int getSize();
		bool canDisplay(string s);
		CATSize getStringDimension(string label);
	}

	/// <summary>An image of the theme (buttons, banners, tabs).</summary>
	public interface CATIImage
	{
		int getWidth();
		int getHeight();
		CATIGraphicContext getGraphicContext();
		void encodeJPEG(java.io.OutputStream iStream);
		void encodePNG(java.io.OutputStream iStream);
	}

	/// <summary>Draws on an image made blank.</summary>
	public interface CATIGraphicContext
	{
		void drawString(CATIFont font, CATIColor color, string label, int x, int y);
		void drawImage(CATIImage img, int x, int y);
		void drawImage(CATIImage img, int x, int y, int w, int h);
		void fillRect(CATIColor color, int x, int y, int w, int h);
	}

	/// <summary>Changes each pixel of an image: gets and gives packed ARGB.</summary>
	public interface CATIImageFilter
	{
		int filterRGB(int x, int y, int argb);
	}
}
