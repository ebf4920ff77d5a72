// Draws the themed images (buttons, banners, tabs, scrollers, toolbars) the pages point at. An image
// URI names the theme, the registered CATIImageGenerator, the size and the generator's arguments:
//   draw.catservlet/<theme>/<generator>?w=..&h=..&a0=arg0&a1=arg1...
// and the servlet answers a PNG drawn by the generator.
using System.Text;
using com.quavanex.catjdialog.theme;
using com.quavanex.catjsystem;

namespace com.quavanex.catjdialog.catjdghtml
{
	public class CATDrawServlet : CATServlet
	{
		public const string NAME = "draw";

		/// <summary>The colour filling the background of drawn images, or null for a transparent background.</summary>
		public static CATIColor _transparentColor = null;

		private static readonly java.util.Hashtable _generators = new java.util.Hashtable();

		public static void register(CATIImageGenerator iGenerator)
		{
			_generators.put(iGenerator.getName(), iGenerator);
		}

		public static CATIImageGenerator get(string iName)
		{
			return (CATIImageGenerator)_generators.get(iName);
		}

		public static string getImageURI(CATDialog iDialog, CATIImageGenerator iGenerator, CATSize iSize, string[] iArgs)
		{
			return getImageURI(iDialog.getSession(), iGenerator, iSize, iArgs);
		}

		public static string getImageURI(CATSession iSession, CATIImageGenerator iGenerator, CATSize iSize, string[] iArgs)
		{
			StringBuilder uri = new StringBuilder(CATServletManager.getURI(iSession, NAME));
			uri.Append('/').Append(System.Uri.EscapeDataString(CATTheme.getThemeName(iSession)));
			uri.Append('/').Append(System.Uri.EscapeDataString(iGenerator.getName()));
			uri.Append("?w=").Append(iSize.w).Append("&h=").Append(iSize.h);
			for (int i = 0; i < iArgs.Length; i++)
				uri.Append("&a").Append(i).Append('=').Append(System.Uri.EscapeDataString(iArgs[i] ?? ""));
			return uri.ToString();
		}

		/// <summary>The skin over the whole size, the text inside the skin's margins, centred.</summary>
		public static void drawText(CATIGraphicContext iGC, CATSkin iSkin, CATIFont iFont, CATIColor iColor, string iText, CATSize iSize)
		{
			iSkin.paint(iGC, 0, 0, iSize.w, iSize.h);
			if (iText == null || iText.Length == 0)
				return;
			CATRect margins = iSkin.getMargins();
			CATSize text = iFont.getStringDimension(iText);
			int x = margins.x + (iSize.w - margins.x - margins.w - text.w) / 2;
			int y = margins.y + (iSize.h - margins.y - margins.h - text.h) / 2;
			iGC.drawString(iFont, iColor, iText, x, y);
		}

		/// <summary>The text's size with the skin's margins, at least the skin's preferred size.</summary>
		public static CATSize getTextSize(CATSkin iSkin, CATIFont iFont, string iText)
		{
			CATRect margins = iSkin.getMargins();
			CATSize text = iFont.getStringDimension(iText ?? "");
			CATSize preferred = iSkin.getPreferredSize();
			return new CATSize(System.Math.Max(text.w + margins.x + margins.w, preferred.w), System.Math.Max(text.h + margins.y + margins.h, preferred.h));
		}

		public override void request(string iPathInfo, CATSession iSession, CATServletRequest iRequest)
		{
			string[] path = (iPathInfo ?? "").Trim('/').Split('/');
			CATIImageGenerator generator = path.Length == 2 ? get(System.Uri.UnescapeDataString(path[1])) : null;
			int w, h;
			if (generator == null || !int.TryParse(iRequest.getParameter("w"), out w) || !int.TryParse(iRequest.getParameter("h"), out h) || w <= 0 || h <= 0)
			{
				iRequest.sendError(404);
				return;
			}
			java.util.Vector args = new java.util.Vector();
			for (int i = 0; iRequest.getParameter("a" + i) != null; i++)
				args.addElement(iRequest.getParameter("a" + i));
			string[] argArray = new string[args.size()];
			args.copyInto(argArray);

			CATTheme theme = CATHTMLTheme.getTheme(iSession, System.Uri.UnescapeDataString(path[0]));
			CATIImage image = CATImageFactory.getImage(w, h, _transparentColor);
			generator.drawImage(theme, image.getGraphicContext(), new CATSize(w, h), argArray);
			iRequest.setContentType("image/png");
			iRequest.setDateHeader("Expires", java.lang.System.currentTimeMillis() + 3600000L);
			java.io.OutputStream output = iRequest.getOutput();
			image.encodePNG(output);
			output.flush();
		}
	}
}
