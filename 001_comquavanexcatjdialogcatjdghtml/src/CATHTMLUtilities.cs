// Helpers shared by the HTML renderers: HTML/JavaScript encoding, widget ID encoding, text
// widths, debug borders and the session-side data caching of tables and trees.
using System.Text;
using com.quavanex.catjsystem;
using com.quavanex.catjdialog.theme;

namespace com.quavanex.catjdialog.catjdghtml
{
	public class CATHTMLUtilities
	{
		/// <summary>Gives the script a menu item runs.</summary>
		public interface ScriptRenderer
		{
			string getScript(string iMenuItem);
		}

		/// <summary>The child to render and the constraint it is rendered with.</summary>
		public class DialogAndConstr
		{
			public CATDialog _dialog;
			public Constr _gc;

			public DialogAndConstr(CATDialog iDialog, Constr iGC) { _dialog = iDialog; _gc = iGC; }
		}

		public class Constr
		{
			public GC _constr;
			public int _justify;

			public Constr(GC iGC) { _constr = iGC; _justify = iGC.fill; }
		}

		/// <summary>The child with its constraint, or null when there is nothing visible to render.</summary>
		public static DialogAndConstr simplifyChild(CATDialog iChild, GC iGC)
		{
			if (iChild == null || !iChild.getVisibility())
				return null;
			return new DialogAndConstr(iChild, new Constr(iGC));
		}

		//---------------------------------------------------------------- encoding

		public static string encodeAsHTML(string iText)
		{
			return encodeAsHTML(iText, false);
		}

		/// <summary>Escapes the HTML special characters; iKeepLines also writes line breaks as &lt;br&gt;.</summary>
		public static string encodeAsHTML(string iText, bool iKeepLines)
		{
			if (iText == null)
				return "";
			StringBuilder sb = new StringBuilder(iText.Length);
			foreach (char c in iText)
			{
				switch (c)
				{
					case '&': sb.Append("&amp;"); break;
					case '<': sb.Append("&lt;"); break;
					case '>': sb.Append("&gt;"); break;
					case '"': sb.Append("&quot;"); break;
					case '\'': sb.Append("&#39;"); break;
					case '\n': sb.Append(iKeepLines ? "<br>" : "\n"); break;
					default: sb.Append(c); break;
				}
			}
			return sb.ToString();
		}

		/// <summary>For an attribute value.</summary>
		public static string encodeAsHTMLValue(string iText)
		{
			return encodeAsHTML(iText, false);
		}

		public static string encodeAsJsString(string iText)
		{
			return CATUtilities.encodeToJsString(iText);
		}

		/// <summary>A JavaScript string literal body placed inside an HTML attribute.</summary>
		public static string encodeAsJsStringInHTML(string iText)
		{
			return encodeAsHTML(encodeAsJsString(iText), false);
		}

		/// <summary>Letters and digits stay; any other character becomes _XXXX (hex code).</summary>
		public static string encodeID(string iID)
		{
			if (iID == null)
				return "";
			StringBuilder sb = new StringBuilder(iID.Length);
			foreach (char c in iID)
			{
				if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9'))
					sb.Append(c);
				else
					sb.Append('_').Append(((int)c).ToString("X4"));
			}
			return sb.ToString();
		}

		public static string decodeID(string iEncoded)
		{
			if (iEncoded == null)
				return null;
			StringBuilder sb = new StringBuilder(iEncoded.Length);
			for (int i = 0; i < iEncoded.Length; i++)
			{
				char c = iEncoded[i];
				if (c == '_' && i + 4 < iEncoded.Length)
				{
					sb.Append((char)System.Convert.ToInt32(iEncoded.Substring(i + 1, 4), 16));
					i += 4;
				}
				else
					sb.Append(c);
			}
			return sb.ToString();
		}

		private static string join(string[] iParts, char iSep, System.Func<string, string> iEncode)
		{
			if (iParts == null)
				return "";
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < iParts.Length; i++)
			{
				if (i > 0) sb.Append(iSep);
				sb.Append(iEncode(iParts[i]));
			}
			return sb.ToString();
		}

		private static string[] split(string iEncoded, char iSep)
		{
			if (iEncoded == null || iEncoded.Length == 0)
				return new string[0];
			return iEncoded.Split(iSep);
		}

		/// <summary>Encoded IDs separated by '.'.</summary>
		public static string encodeIDPath(string[] iPath) { return join(iPath, '.', encodeID); }

		public static string[] decodeIDPath(string iEncoded)
		{
			string[] parts = split(iEncoded, '.');
			for (int i = 0; i < parts.Length; i++) parts[i] = decodeID(parts[i]);
			return parts;
		}

		/// <summary>Encoded IDs separated by ','.</summary>
		public static string encodeIDArray(string[] iIDs) { return join(iIDs, ',', encodeID); }

		public static string[] decodeIDArray(string iEncoded)
		{
			string[] parts = split(iEncoded, ',');
			for (int i = 0; i < parts.Length; i++) parts[i] = decodeID(parts[i]);
			return parts;
		}

		/// <summary>Encoded paths separated by ','.</summary>
		public static string encodeIDPathArray(string[][] iPaths)
		{
			if (iPaths == null)
				return "";
			string[] paths = new string[iPaths.Length];
			for (int i = 0; i < paths.Length; i++) paths[i] = encodeIDPath(iPaths[i]);
			return join(paths, ',', s => s);
		}

		public static string[][] decodeIDPathArray(string iEncoded)
		{
			string[] parts = split(iEncoded, ',');
			string[][] paths = new string[parts.Length][];
			for (int i = 0; i < parts.Length; i++) paths[i] = decodeIDPath(parts[i]);
			return paths;
		}

		//---------------------------------------------------------------- text sizes

		public static int getWidthInPixels(string iText, CATIFont iFont)
		{
			return iFont.getStringDimension(iText ?? "").w;
		}

		/// <summary>Width of iChars average characters.</summary>
		public static int getAverageWidthInPixels(int iChars, CATIFont iFont)
		{
			const string sample = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";
			return iChars * iFont.getStringDimension(sample).w / sample.Length;
		}

		/// <summary>The text cut so that it and the ellipsis fit in iWidth pixels.</summary>
		public static string truncate(string iText, CATIFont iFont, int iWidth, string iEllipsis)
		{
			if (iText == null || getWidthInPixels(iText, iFont) <= iWidth)
				return iText;
			for (int n = iText.Length - 1; n > 0; n--)
			{
				string t = iText.Substring(0, n) + iEllipsis;
				if (getWidthInPixels(t, iFont) <= iWidth)
					return t;
			}
			return iEllipsis;
		}

		/// <summary>A spacer keeping the enclosing cell at least iWidth pixels wide.</summary>
		public static void renderMinWidth(CATHTMLDocumentWriter iWriter, int iWidth)
		{
			iWriter.write("<div style='width:" + iWidth + "px;height:0px;overflow:hidden'></div>");
		}

		/// <summary>The text in the style of the theme skin (a CSS class of the same name).</summary>
		public static void renderTextSkin(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iWriter, CATDialog iDialog, string iText, string iSkin)
		{
			iWriter.write("<span class='" + iSkin + "'>" + encodeAsHTML(iText, true) + "</span>");
		}

		//---------------------------------------------------------------- options

		/// <summary>The "htmldebug" request parameter, kept in the session, turns on table borders.</summary>
		public static bool isHtmlDebugMode(CATDialog iDialog)
		{
			object debug = iDialog.getSession().getProperty("htmldebug");
			return debug != null && !"false".Equals(debug.ToString()) && !"0".Equals(debug.ToString());
		}

		public static void writeDebugTableBorderTags(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iWriter, CATDialog iDialog)
		{
			if (isHtmlDebugMode(iDialog))
				iWriter.write(" border=1 title='" + encodeAsHTMLValue(iDialog.getPath()) + "'");
		}

		public static bool useIconOnLink()
		{
			return CATPrivate.getCachedBooleanEnv("CATHtmlIconOnLink", false);
		}

		/// <summary>Seconds the browser may cache a page; 0 (the default) sends no-cache.</summary>
		public static int getCacheValidity()
		{
			CATSession session = CATSession.getCurrentSession();
			string v = session == null ? null : session.getEnv().getValue("CATHtmlCacheValidity", "0");
			int validity;
			return int.TryParse(v, out validity) ? validity : 0;
		}

		//---------------------------------------------------------------- data caching

		/// <summary>Tables and trees keep their last rendered data in the session when CATHtmlDataCaching is set.</summary>
		public static bool useDataCaching()
		{
			return CATPrivate.getCachedBooleanEnv("CATHtmlDataCaching", false);
		}

		private static string cacheKey(object iDialog)
		{
			return ((CATDialog)iDialog).getPath() + "@DataCaching";
		}

		public static string getDataCaching(object iDialog)
		{
			return (string)((CATDialog)iDialog).getSession().getVolatileProperty(cacheKey(iDialog));
		}

		public static void setDataCaching(object iDialog, string iData)
		{
			((CATDialog)iDialog).getSession().setVolatileProperty(cacheKey(iDialog), iData);
		}

		public static void invalidateDataCaching(object iDialog)
		{
			((CATDialog)iDialog).getSession().removeVolatileProperty(cacheKey(iDialog));
		}

		/// <summary>The cached data stays in the session: nothing travels with the page.</summary>
		public static void readDataCaching(CATHTMLSessionManager iManager, java.util.Hashtable iParams)
		{
		}

		public static void writeDataCaching(CATHTMLSessionManager iManager, CATHTMLDocumentWriter iWriter)
		{
		}
	}
}
