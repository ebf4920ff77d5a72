/*
 * Keeps one shared static instance whose two hashtables cache themes and images; the static
 * getters all go through that instance. getImage first checks the image cache, then either crops a
 * base image named before a '#' suffix or loads a file found under resourcePath, and caches each
 * result it builds. reloadTheme drops both caches so later lookups load again.
 */
namespace com.quavanex.catjdialog.catjdghtml
{

	using CATIImage = com.quavanex.catjdialog.theme.CATIImage;
	using CATIImageCollection = com.quavanex.catjdialog.theme.CATIImageCollection;
	using CATImageFactory = com.quavanex.catjdialog.theme.CATImageFactory;
	using CATTheme = com.quavanex.catjdialog.theme.CATTheme;
	using CATSession = com.quavanex.catjsystem.CATSession;
	using CATUtilities = com.quavanex.catjsystem.CATUtilities;
	using Hashtable = java.util.Hashtable;
	using StringTokenizer = java.util.StringTokenizer;
	using Integer = java.lang.Integer;
	using File = java.io.File;

	public partial class CATHTMLTheme : CATIImageCollection
	{
		/// <summary>
		/// Force cache cleanup and theme reload. 
		/// </summary>
		public static void reloadTheme()
		{
			// The lock is on the shared instance itself; both tables are cleared and then
			// replaced, so any caller still holding an old table sees it empty.
			lock (defaultTheme)
			{
				defaultTheme._themes.clear();
				defaultTheme._themes = new Hashtable();
				defaultTheme._images.clear();
				defaultTheme._images = new Hashtable();
			}
		}

		/// <summary>
		/// Returns the theme used by the session of the given dialog.
		/// </summary>
		/// <param name="iDialog"> dialog whose session and theme name are used.
		/// </param>
		/// <returns> the theme. </returns>
		public static CATTheme getTheme(CATDialog iDialog)
		{
			return defaultTheme.getDynamicTheme(iDialog.getSession(), CATTheme.getThemeName(iDialog));
		}

		public static CATTheme getTheme(CATSession iSession, string iName)
		{
			return defaultTheme.getDynamicTheme(iSession, iName);
		}

		public virtual CATIImage getImage(string iName)
		{
			CATIImage image = (CATIImage) _images.get(iName);

			if (image != null)
			{
				return image;
			}

			// A suffix such as "a.gif#0,0,16,16" names a crop of "a.gif". The base is loaded
			// through this same cache, and only the last '#' separates the rectangle.
			int index = iName.LastIndexOf('#');
			if (index >= 0)
			{
				CATIImage baseImage = getImage(iName.Substring(0, index));
				if (baseImage == null)
				{
					return null;
				}

				StringTokenizer tokens = new StringTokenizer(iName.Substring(index + 1), ",");
				// Any count other than four comma-separated values returns null and caches
				// nothing; a non-numeric value makes Integer.valueOf throw.
				if (tokens.countTokens() != 4)
				{
					return null;
				}

				int x1 = (Integer.valueOf(tokens.nextToken())).intValue();
				int y1 = (Integer.valueOf(tokens.nextToken())).intValue();
				int x2 = (Integer.valueOf(tokens.nextToken())).intValue();
				int y2 = (Integer.valueOf(tokens.nextToken())).intValue();

				CATIImage cropImage = CATImageFactory.getCropImage(baseImage, x1, y1, x2, y2);

				// The crop is cached under its full name, suffix included, so the next call for it
				// returns at the first lookup.
				_images.put(iName, cropImage);

				return cropImage;

			}
			else
			{
				File file = CATUtilities.searchFile(resourcePath, iName);
				// Missing or unreadable files are not cached, so the search is repeated on every
				// call.
				if (file != null && file.exists() && file.canRead())
				{
					image = CATImageFactory.getFileImage(file);
					_images.put(iName, image);
					return image;
				}
			}

			return null;
		}

		/// <summary>
		/// Return image size. 
		/// </summary>
		public static CATSize getImageSize(string iName)
		{
			// A null name or a missing image gives a 0x0 size rather than null; the name is looked
			// up under "resources/graphic/".
			CATSize size = new CATSize(0, 0);
			if (iName == null)
			{
				return size;
			}

			CATIImage i = defaultTheme.getImage("resources/graphic/" + iName);
			if (i != null)
			{
				size.w = i.getWidth();
				size.h = i.getHeight();
			}
			return size;
		}

		private Hashtable _themes;
		private Hashtable _images;
		private string resourcePath;

		public CATHTMLTheme()
		{
			_themes = new Hashtable();
			_images = new Hashtable();
			resourcePath = null;
		}

		private static CATHTMLTheme defaultTheme = new CATHTMLTheme();
	}
}
