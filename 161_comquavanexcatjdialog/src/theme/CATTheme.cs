using System;
using Hashtable = java.util.Hashtable;
using Integer = java.lang.Integer;
using CATSession = com.quavanex.catjsystem.CATSession;

namespace com.quavanex.catjdialog.theme
{
	/// <summary>
	/// A look: named colours, fonts, integers and skins. Read from key=value lines: #rrggbb is a colour,
	/// family,style,size a font, a number an integer, "flat #rrggbb" or "image name left,top,right,bottom" a skin.
	/// What the theme does not name gets black, Verdana 11, 0 and the empty skin.
	/// </summary>
	public class CATTheme
	{
		private string _name;
		private Hashtable _values = new Hashtable();
		private CATIImageCollection _images;

		public CATTheme(string iName, CATIImageCollection iImages)
		{
			_name = iName;
			_images = iImages;
		}

		/// <summary>The theme a session uses: its environment value CATDialogLook (set by the Look parameter).</summary>
		public static string getThemeName(CATSession iSession)
		{
			return iSession == null ? "Default" : iSession.getEnv().getValue("CATDialogLook", "Default");
		}

		public static string getThemeName(CATDialog iDialog)
		{
			return getThemeName(iDialog.getSession());
		}

		public virtual string getName() { return _name; }

		/// <summary>Reads key=value lines; # at a line's start is a comment.</summary>
		public virtual void load(java.io.Reader iReader)
		{
			java.io.BufferedReader r = new java.io.BufferedReader(iReader);
			for (string line = r.readLine(); line != null; line = r.readLine())
			{
				line = line.Trim();
				int eq = line.IndexOf('=');
				if (eq > 0 && !line.StartsWith("#"))
					_values.put(line.Substring(0, eq).Trim(), line.Substring(eq + 1).Trim());
			}
			r.close();
		}

		public virtual void setValue(string iKey, object iValue) { _values.put(iKey, iValue); }

		private object parsed(string iKey, Func<string, object> iParse)
		{
			object v = _values.get(iKey);
			if (v is string)
			{
				v = iParse((string)v);
				if (v != null)
					_values.put(iKey, v);
			}
			return v;
		}

		public virtual CATIColor getColor(string iKey)
		{
			CATIColor c = parsed(iKey, s => s.StartsWith("#") ? CATColorFactory.getColor(s) : null) as CATIColor;
			return c != null ? c : CATColorFactory.getColor("#000000");
		}

		public virtual CATIFont getFont(string iKey)
		{
			return getFont(iKey, true);
		}

		/// <summary>The font named iKey; when the theme does not name it, the default font or (iDefault false) null.</summary>
		public virtual CATIFont getFont(string iKey, bool iDefault)
		{
			CATIFont f = parsed(iKey, s => s.Split(',').Length == 3 ? CATImageFactory.getFont(s) : null) as CATIFont;
			return f != null || !iDefault ? f : CATImageFactory.getFont("Verdana,0,11");
		}

		public virtual int getInteger(string iKey)
		{
			object v = _values.get(iKey);
			int i;
			return v is string && int.TryParse((string)v, out i) ? i : 0;
		}

		public virtual CATIImage getImage(string iName)
		{
			return _images == null ? null : _images.getImage(iName);
		}

		public virtual CATIImageFilter getFilter(string iKey)
		{
			return _values.get(iKey) as CATIImageFilter;
		}

		public virtual CATSkin getSkin(string iKey)
		{
			CATSkin s = parsed(iKey, v =>
			{
				string[] w = v.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				if (w.Length >= 2 && w[0] == "flat")
					return new CATSkinFlat(CATColorFactory.getColor(w[1]), w.Length > 3 ? CATColorFactory.getColor(w[2]) : null, w.Length > 3 ? int.Parse(w[3]) : 0);
				if (w.Length >= 2 && w[0] == "image")
				{
					string[] m = (w.Length > 2 ? w[2] : "0,0,0,0").Split(',');
					return new CATSkinImage(this, w[1], new CATRect(int.Parse(m[0]), int.Parse(m[1]), int.Parse(m[2]), int.Parse(m[3])));
				}
				return null;
			}) as CATSkin;
			return s != null ? s : CATSkinDefault.INSTANCE;
		}
	}

	/// <summary>The images of a theme by name.</summary>
	public interface CATIImageCollection
	{
		CATIImage getImage(string iName);
	}

	/// <summary>Paints a widget's background in a rectangle; its margins are the room its borders take.</summary>
	public abstract class CATSkin
	{
		public abstract void paint(CATIGraphicContext iGC, int x, int y, int w, int h);

		public virtual CATRect getMargins() { return new CATRect(0, 0, 0, 0); }

		public virtual CATSize getPreferredSize() { return new CATSize(0, 0); }
	}

	/// <summary>The skin of what the theme does not name: paints nothing.</summary>
	public class CATSkinDefault : CATSkin
	{
		public static readonly CATSkinDefault INSTANCE = new CATSkinDefault();

		public override void paint(CATIGraphicContext iGC, int x, int y, int w, int h) { }
	}

	/// <summary>A plain colour in a border of another colour ("flat #rrggbb [#border width]").</summary>
	public class CATSkinFlat : CATSkin
	{
		private CATIColor _color, _border;
		private int _borderWidth;

		public CATSkinFlat(CATIColor iColor, CATIColor iBorder, int iBorderWidth) { _color = iColor; _border = iBorder; _borderWidth = iBorder == null ? 0 : iBorderWidth; }

		public virtual CATIColor getColor() { return _color; }
		public virtual CATIColor getBorderColor() { return _border != null ? _border : _color; }
		public virtual int getBorderWidth() { return _borderWidth; }
		public override CATRect getMargins() { return new CATRect(_borderWidth, _borderWidth, _borderWidth, _borderWidth); }

		public override void paint(CATIGraphicContext iGC, int x, int y, int w, int h)
		{
			if (_borderWidth > 0)
				iGC.fillRect(_border, x, y, w, h);
			iGC.fillRect(_color, x + _borderWidth, y + _borderWidth, w - 2 * _borderWidth, h - 2 * _borderWidth);
		}
	}

	/// <summary>An image whose borders (margins: left, top, right, bottom) keep their size and whose middle is stretched.</summary>
	public class CATSkinImage : CATSkin
	{
		private CATTheme _theme;
		private string _image;
		private CATRect _margins;

		public CATSkinImage(CATTheme iTheme, string iImage, CATRect iMargins)
		{
			_theme = iTheme; _image = iImage; _margins = iMargins;
		}

		public virtual string getImageName() { return _image; }

		public override CATRect getMargins() { return _margins; }

		public override CATSize getPreferredSize()
		{
			CATIImage i = _theme.getImage(_image);
			return i == null ? new CATSize(0, 0) : new CATSize(i.getWidth(), i.getHeight());
		}

		public override void paint(CATIGraphicContext iGC, int x, int y, int w, int h)
		{
			CATIImage i = _theme.getImage(_image);
			if (i == null)
				return;
			int l = _margins.x, t = _margins.y, r = _margins.w, b = _margins.h;
			int iw = i.getWidth(), ih = i.getHeight();
			int[] sx = { 0, l, iw - r, iw }, dx = { x, x + l, x + w - r, x + w };
			int[] sy = { 0, t, ih - b, ih }, dy = { y, y + t, y + h - b, y + h };
			for (int row = 0; row < 3; row++)
				for (int col = 0; col < 3; col++)
					if (sx[col + 1] > sx[col] && sy[row + 1] > sy[row] && dx[col + 1] > dx[col] && dy[row + 1] > dy[row])
						iGC.drawImage(CATImageFactory.getCropImage(i, sx[col], sy[row], sx[col + 1], sy[row + 1]), dx[col], dy[row], dx[col + 1] - dx[col], dy[row + 1] - dy[row]);
		}
	}

	/// <summary>Paints every pixel in one colour (grey by default), keeping its transparency: a greyed icon.</summary>
	public class CATMaskFilter : CATIImageFilter
	{
		private int _rgb;

		public CATMaskFilter() : this(128, 128, 128) { }

		public CATMaskFilter(int r, int g, int b) { _rgb = (r << 16) | (g << 8) | b; }

		public virtual int filterRGB(int x, int y, int argb)
		{
			return (int)((uint)argb & 0xFF000000) | _rgb;
		}
	}

	/// <summary>Makes colours through the drawing back end (catjdgdotobj, loaded by name).</summary>
	public class CATColorFactory
	{
		private static Hashtable _colors = new Hashtable();

		public static CATIColor getColor(string iName)
		{
			CATIColor c = (CATIColor)_colors.get(iName);
			if (c == null)
			{
				int rgb = Convert.ToInt32(iName.Substring(1), 16);
				c = getColor(rgb >> 16, (rgb >> 8) & 0xFF, rgb & 0xFF);
				_colors.put(iName, c);
			}
			return c;
		}

		public static CATIColor getColor(int r, int g, int b)
		{
			return (CATIColor)CATImageFactory.create("CATDotColor", new Integer(r), new Integer(g), new Integer(b));
		}
	}

	/// <summary>Makes images and fonts through the drawing back end (catjdgdotobj, loaded by name).</summary>
	public class CATImageFactory
	{
		internal static object create(string iClass, params object[] iArgs)
		{
			Type t = java.lang.Class.ToType(java.lang.Class.forName("com.quavanex.catjdialog.catjdgdotobj." + iClass));
			return Activator.CreateInstance(t, iArgs);
		}

		public static CATIImage getFileImage(java.io.File iFile)
		{
			return (CATIImage)create("CATDotImage", iFile);
		}

		/// <summary>The part of an image between the corners (x1, y1) and (x2, y2).</summary>
		public static CATIImage getCropImage(CATIImage iImage, int x1, int y1, int x2, int y2)
		{
			return (CATIImage)create("CATDotImage", iImage, new Integer(x1), new Integer(y1), new Integer(x2 - x1), new Integer(y2 - y1));
		}

		public static CATIImage getFilteredImage(CATIImage iImage, CATIImageFilter iFilter)
		{
			return (CATIImage)create("CATDotImage", iImage, iFilter);
		}

		public static CATIImage getImage(int w, int h, CATIColor iTransparent)
		{
			return (CATIImage)create("CATDotImage", new Integer(w), new Integer(h), iTransparent);
		}

		/// <summary>A font from "family,style,size".</summary>
		public static CATIFont getFont(string iDescription)
		{
			string[] f = iDescription.Split(',');
			return (CATIFont)create("CATDotFont", f[0].Trim(), new Integer(int.Parse(f[1].Trim())), new Integer(int.Parse(f[2].Trim())));
		}
	}
}
