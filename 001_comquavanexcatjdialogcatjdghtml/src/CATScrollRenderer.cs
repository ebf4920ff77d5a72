/*
 * Renders horizontal scroll areas as HTML and draws their previous and next arrow images on
 * request from the draw servlet. One instance is looked up by the name "SCROLL", and a new one
 * registers itself on construction. renderOpenScrollArea and renderCloseScrollArea must be called
 * as a pair around the scrolled content with the same iPosition, because both branch on the loose
 * constraint to emit matching tags. In loose mode the div sits inside a full-width table with
 * script handlers. In fixed mode the div gets pixel dimensions, and the arrows plus init script
 * follow it on close. Vertical requests produce nothing.
 */
using com.quavanex.catjdialog.theme;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.lang;
using System.IO;
using System.Runtime.CompilerServices;

namespace com.quavanex.catjdialog.catjdghtml
{
	[JavaInterfaces("1;com/quavanex/catjdialog/catjdghtml/CATIImageGenerator;")]
	public class CATScrollRenderer : CATIImageGenerator
	{
		/// <summary>
		/// Registry key for this renderer, used by get for lookup and returned by getName.
		/// </summary>
		private static string _name = "SCROLL";

		public static CATScrollRenderer get()
		{
			// If the servlet has no renderer under this name, the constructor below registers the
			// new instance so later calls find it.
			CATScrollRenderer renderer = (CATScrollRenderer)CATDrawServlet.get(_name);
			if (renderer == null)
			{
				renderer = new CATScrollRenderer();
			}
			return renderer;
		}

		private CATScrollRenderer()
		{
			CATDrawServlet.register(this);
		}

		[JavaFlags(20)]
		public CATSize getScrollerSize(CATTheme iTheme, bool iVertical)
		{
			// Horizontal sums the two arrow widths and keeps the Previous height, while vertical
			// stacks the heights. With both arrows 16x20, horizontal gives 32x20 and vertical
			// gives 16x40.
			CATSize first = getImageSize(iTheme, new string[1] { "Previous" });
			CATSize second = getImageSize(iTheme, new string[1] { "Next" });
			if (iVertical)
			{
				return new CATSize(first.w, first.h + second.h);
			}
			return new CATSize(first.w + second.w, first.h);
		}

		[JavaFlags(17)]
		[JavaThrownExceptions("1;java/io/IOException;")]
		public void renderOpenScrollArea(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, CATDialog iDialog, CATRect iPosition, bool iVertical)
		{
			// Vertical scroll areas get no markup; the close method returns early the same way, so
			// tags stay balanced.
			if (iVertical)
			{
				return;
			}
			string scrollId = "SCROLL@" + iRenderer.getName(iDialog);
			// This flag selects the layout mode, and renderCloseScrollArea recomputes it from the
			// same iPosition to close the matching tags.
			bool isLoose = CATPosition.isLooseConstr(iPosition);
			if (isLoose)
			{
				// Loose mode never reaches renderScrollArrows, so the arrow image variables are
				// written here instead.
				renderInitScript(iRenderer, iDocumentWriter, iDialog, iPosition, iVertical);
				iDocumentWriter.write("<table cellspacing=0 cellpadding=0 width='100%'");
				if (CATHTMLUtilities.isHtmlDebugMode(iDialog))
				{
					iDocumentWriter.write(" border=1 bgcolor=violet bordercolor=darkviolet");
				}
				iDocumentWriter.write("><tr><td width='100%'>");
				iDocumentWriter.includeScript("Scroller.js");
				iDocumentWriter.addBodyEventHandler("onLoad", "Jdg_initScroller('" + scrollId + "')", true);
				iDocumentWriter.addBodyEventHandler("onLoad", "Jdg_resizeDivs()");
				iDocumentWriter.addBodyEventHandler("onResize", "Jdg_resizeDivs()");
			}
			iDocumentWriter.write("<div");
			iDocumentWriter.write(" id='");
			iDocumentWriter.write(scrollId);
			iDocumentWriter.write("'");
			iDocumentWriter.write(" style='");
			if (CATHTMLUtilities.isHtmlDebugMode(iDialog))
			{
				iDocumentWriter.write("background-color:tomato;border:1px dashed black;");
			}
			iDocumentWriter.write("overflow:hidden;");
			iDocumentWriter.write("position:relative;");
			if (isLoose)
			{
				// Loose mode writes no pixel size; the div starts at width 0 inside the full-width
				// cell opened above.
				iDocumentWriter.write("width:0;");
			}
			else
			{
				iDocumentWriter.write("width:");
				// Fixed mode sizes the div from iPosition, writing the numbers without a unit.
				iDocumentWriter.write(StringImpl.valueOf(iPosition.w));
				iDocumentWriter.write(";");
				iDocumentWriter.write("height:");
				iDocumentWriter.write(StringImpl.valueOf(iPosition.h));
				iDocumentWriter.write(";");
			}
			iDocumentWriter.write("'");
			iDocumentWriter.write(">");
			if (isLoose)
			{
				// The nobr opened here is closed first in renderCloseScrollArea's loose branch.
				iDocumentWriter.write("<nobr>");
			}
		}

		[JavaFlags(17)]
		[JavaThrownExceptions("1;java/io/IOException;")]
		public void renderCloseScrollArea(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, CATDialog iDialog, CATRect iPosition, bool iVertical)
		{
			if (iVertical)
			{
				return;
			}
			// Closes nobr, div, then the table row in the reverse of the order
			// renderOpenScrollArea opened them.
			if (CATPosition.isLooseConstr(iPosition))
			{
				iDocumentWriter.write("</nobr>");
				iDocumentWriter.write("</div>");
				iDocumentWriter.write("</td></tr></table>");
				return;
			}
			iDocumentWriter.write("</div>");
			// The arrows are written after the closed div, so they follow the content rather than
			// sitting inside it.
			renderScrollArrows(iRenderer, iDocumentWriter, iDialog, iPosition, iVertical);
		}

		[JavaFlags(18)]
		[JavaThrownExceptions("1;java/io/IOException;")]
		private void renderScrollArrows(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, CATDialog iDialog, CATRect iPosition, bool iVertical)
		{
			// Built with the same formula as in renderOpenScrollArea, so the arrow scripts and
			// updateTabArrows address the div id written there.
			string scrollId = "SCROLL@" + iRenderer.getName(iDialog);
			CATTheme theme = CATHTMLTheme.getTheme(iDialog);
			CATSize previousSize = getImageSize(theme, new string[1] { "Previous" });
			string previousScript = "previousTab(event, '" + scrollId + "');";
			string previousUri = getURI(iDialog, previousSize.w, previousSize.h, "Previous");
			// The Previous and Next arrows are told apart by the "P_" and "N_" prefixes on the
			// scroll id.
			CATButton_html.renderClickImage(iRenderer, iDocumentWriter, previousUri, null, "P_" + scrollId, previousScript, false, null, false);
			CATSize nextSize = getImageSize(theme, new string[1] { "Next" });
			string nextScript = "nextTab(event, '" + scrollId + "');";
			string nextUri = getURI(iDialog, nextSize.w, nextSize.h, "Next");
			CATButton_html.renderClickImage(iRenderer, iDocumentWriter, nextUri, null, "N_" + scrollId, nextScript, false, null, false);
			renderInitScript(iRenderer, iDocumentWriter, iDialog, iPosition, iVertical);
			iDocumentWriter.addBodyEventHandler("onLoad", "updateTabArrows('" + scrollId + "');\n", false);
		}

		private void renderInitScript(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, CATDialog iDialog, CATRect iPosition, bool iVertical)
		{
			// Keyed by "ScrollerInit", so several scroll areas in one document emit the arrow URI
			// variables only once.
			if (iDocumentWriter.isScriptWritten("ScrollerInit"))
			{
				return;
			}
			CATTheme theme = CATHTMLTheme.getTheme(iDialog);
			CATSize previousSize = getImageSize(theme, new string[1] { "Previous" });
			string previousUri = getURI(iDialog, previousSize.w, previousSize.h, "Previous");
			// The disabled images reuse the enabled sizes, because getImageSize returns null for
			// the ".Disable" names.
			string previousDisableUri = getURI(iDialog, previousSize.w, previousSize.h, "Previous.Disable");
			CATSize nextSize = getImageSize(theme, new string[1] { "Next" });
			string nextUri = getURI(iDialog, nextSize.w, nextSize.h, "Next");
			string nextDisableUri = getURI(iDialog, nextSize.w, nextSize.h, "Next.Disable");
			StringBuffer stringBuffer = new StringBuffer();
			stringBuffer.append("<script language=javascript>\n");
			stringBuffer.append("var nextArrowTab='");
			stringBuffer.append(nextUri);
			stringBuffer.append("';\nvar previousArrowTab='");
			stringBuffer.append(previousUri);
			stringBuffer.append("';\nvar nextArrowDisableTab='");
			stringBuffer.append(nextDisableUri);
			stringBuffer.append("';\nvar previousArrowDisableTab='");
			stringBuffer.append(previousDisableUri);
			stringBuffer.append("';\n</script>\n");
			iDocumentWriter.writeScript("ScrollerInit", stringBuffer.ToString());
		}

		[JavaFlags(20)]
		public string getURI(CATDialog iDialog, int w, int h, string iName)
		{
			// The one-element name array matches what drawImage and getImageSize read from
			// iArgs[0].
			return CATDrawServlet.getImageURI(iDialog, this, new CATSize(w, h), new string[1] { iName });
		}

		public virtual void drawImage(CATTheme iTheme, CATIGraphicContext iGC, CATSize iSize, string[] iArgs)
		{
			// Each of the four accepted names paints the skin "TabPage." plus that name over the
			// whole image; any other name leaves the context unpainted.
			if (StringImpl.equals(iArgs[0], "Next"))
			{
				CATSkin skin = iTheme.getSkin("TabPage.Next");
				skin.paint(iGC, 0, 0, iSize.w, iSize.h);
			}
			else if (StringImpl.equals(iArgs[0], "Previous"))
			{
				CATSkin skin2 = iTheme.getSkin("TabPage.Previous");
				skin2.paint(iGC, 0, 0, iSize.w, iSize.h);
			}
			else if (StringImpl.equals(iArgs[0], "Next.Disable"))
			{
				CATSkin skin3 = iTheme.getSkin("TabPage.Next.Disable");
				skin3.paint(iGC, 0, 0, iSize.w, iSize.h);
			}
			else if (StringImpl.equals(iArgs[0], "Previous.Disable"))
			{
				CATSkin skin4 = iTheme.getSkin("TabPage.Previous.Disable");
				skin4.paint(iGC, 0, 0, iSize.w, iSize.h);
			}
		}

		public virtual CATSize getImageSize(CATTheme iTheme, string[] iArgs)
		{
			// Only "Next" and "Previous" have sizes; every other name, including the disabled
			// variants, yields null.
			if (StringImpl.equals(iArgs[0], "Next"))
			{
				CATSkin skin = iTheme.getSkin("TabPage.Next");
				return skin.getPreferredSize();
			}
			if (StringImpl.equals(iArgs[0], "Previous"))
			{
				CATSkin skin2 = iTheme.getSkin("TabPage.Previous");
				return skin2.getPreferredSize();
			}
			return null;
		}

		public virtual string getName()
		{
			return _name;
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
