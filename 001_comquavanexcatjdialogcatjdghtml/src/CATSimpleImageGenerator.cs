/*
 * Produces text images for one theme group per instance and hands their sizes and URIs to callers.
 * Instances are cached by group in a shared table, and each registers with the draw servlet under
 * "SI" plus the group. Callers pass a mode and a title, packed as a two-element array. drawImage
 * and getImageSize read that array to look up the theme skin, font and text color named by group
 * and mode.
 */
using com.quavanex.catjdialog.theme;
using com.quavanex.catjsystem;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.lang;
using java.util;
using System.Runtime.CompilerServices;

namespace com.quavanex.catjdialog.catjdghtml
{
	[JavaInterfaces("1;com/quavanex/catjdialog/catjdghtml/CATIImageGenerator;")]
	public class CATSimpleImageGenerator : CATIImageGenerator
	{
		private string _group;

		/// <summary>
		/// Shared by all threads and keyed by group name; every access goes through the lock in
		/// get.
		/// </summary>
		private static Hashtable _generators = new Hashtable();

		public static CATSimpleImageGenerator get(string iThemeGroup)
		{
			object syncRoot = _generators;
			// The lookup and insertion happen under one lock, so concurrent callers for a group
			// get the same instance and registration runs once per group.
			System.Threading.Monitor.Enter(syncRoot);
			CATSimpleImageGenerator generator;
			try
			{
				generator = (CATSimpleImageGenerator)_generators.get(iThemeGroup);
				if (generator == null)
				{
					generator = new CATSimpleImageGenerator(iThemeGroup);
					_generators.put(iThemeGroup, generator);
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(syncRoot);
			}
			return generator;
		}

		private CATSimpleImageGenerator(string iThemeGroup)
		{
			_group = iThemeGroup;
			CATDrawServlet.register(this);
		}

		[JavaFlags(17)]
		public CATSize getImageSize(CATDialog iDialog, string iMode, string iTitle)
		{
			CATTheme theme = CATHTMLTheme.getTheme(iDialog);
			return getImageSize(theme, new string[2] { iMode, iTitle });
		}

		[JavaFlags(17)]
		public CATSize getImageSize(CATSession iSession, string iMode, string iTitle)
		{
			// The session variant resolves the theme through the session's theme name instead of a
			// dialog.
			CATTheme theme = CATHTMLTheme.getTheme(iSession, CATTheme.getThemeName(iSession));
			return getImageSize(theme, new string[2] { iMode, iTitle });
		}

		[JavaFlags(17)]
		public string getImageURI(CATDialog iDialog, CATSize iSize, string iMode, string iTitle)
		{
			return CATDrawServlet.getImageURI(iDialog, this, iSize, new string[2] { iMode, iTitle });
		}

		[JavaFlags(17)]
		public string getImageURI(CATSession iSession, CATSize iSize, string iMode, string iTitle)
		{
			return CATDrawServlet.getImageURI(iSession, this, iSize, new string[2] { iMode, iTitle });
		}

		public virtual void drawImage(CATTheme iTheme, CATIGraphicContext iGC, CATSize iSize, string[] iArgs)
		{
			// Theme keys are built from group and mode. Group "Button" with mode "Default" reads
			// skin "Button.Default", font "Button.Default.Font" and color "Button.Default.Text",
			// and iArgs[1] is the text drawn.
			CATDrawServlet.drawText(iGC, iTheme.getSkin(_group + "." + iArgs[0]), iTheme.getFont(_group + "." + iArgs[0] + ".Font"), iTheme.getColor(_group + "." + iArgs[0] + ".Text"), iArgs[1], iSize);
		}

		public virtual CATSize getImageSize(CATTheme iTheme, string[] iArgs)
		{
			CATSize result = CATDrawServlet.getTextSize(iTheme.getSkin(_group + "." + iArgs[0]), iTheme.getFont(_group + "." + iArgs[0] + ".Font"), iArgs[1]);
			// Widths below 27 are raised to 27, so a 20x15 text size becomes 27x15; a null size is
			// returned unchanged.
			if (result != null && result.w < 27)
			{
				result.w = 27;
			}
			return result;
		}

		public virtual string getName()
		{
			// Group "Tab" registers and is looked up as "SITab".
			return "SI" + _group;
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227076)]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
