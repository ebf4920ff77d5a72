/*
 * Renders a CATToolbar as HTML in one of two forms: a strip of server-drawn images, one per menu
 * item, or, when the toolbar sits in a CATBrowser, a table of skinned browser buttons. render and
 * computeSize both read the display policy from the session settings, and both sizes and images
 * come from the shared static ToolbarDrawer, which turns each tile into a string argument array.
 * The URI helpers hand that array and the drawer instance to CATDrawServlet, and drawImage later
 * unpacks the same layout. Clicks write the item id into a hidden input named after the dialog,
 * and translateMessage passes a non-empty value on to the toolbar's activation.
 */
#pragma warning disable 1591

namespace com.quavanex.catjdialog.catjdghtml
{
	using System;
	using com.ms.vjsharp.lang;
	using com.quavanex.catjdialog;
	using com.quavanex.catjdialog.theme;
	using com.quavanex.catjsystem;
	using StringBuffer = java.lang.StringBuffer;
	using Vector = java.util.Vector;
	using Enumeration = java.util.Enumeration;

	public class CATToolbar_html : CATHTMLWidgetRenderer
	{
		/// <summary>
		/// Entry point for drawing. Browser-hosted toolbars take the separate browser branch and
		/// return early; other toolbars register an empty hidden input and hand off to the static
		/// renderToolbar without a scroll area.
		/// </summary>
		public override void render(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, CATDialog iDialog, CATRect iPosition)
		{
			if (iDialog.getParent() is CATBrowser)
			{
				renderBrowserToolbar(iRenderer, iDocumentWriter, iDialog, iPosition);
				return;
			}

			CATToolbar toolbar = (CATToolbar)iDialog;

			// Layout 0 is the vertical arrangement here; any other layout value is treated as
			// horizontal.
			bool bVertical = (toolbar.getLayout() == 0);

			CATMenuModel gmodel = toolbar.getModel();
			if (gmodel == null)
				return;

			// The display policy decides which parts are drawn: 1 drops icons, 0 drops labels, and
			// 3 puts the label below the icon. computeSize reads the same setting, so the measured
			// and rendered sizes agree.
			CATSetting globalSettings = new CATSetting(iDialog.getSession().getEnv(), false);
			int nPolicy = CATJDialogPrefs.getToolbarDisplayPolicy(globalSettings);

			String htmlName = iRenderer.getName(iDialog);
			// The hidden input starts empty and is filled by the click script, so a submit with no
			// click carries an empty message, which translateMessage ignores.
			iDocumentWriter.addHiddenInput(htmlName, "");

			renderToolbar(iRenderer, iDocumentWriter, toolbar, gmodel, iPosition, nPolicy, bVertical, false, new ToolbarScriptRenderer(htmlName, iDocumentWriter.getFormName()), "Toolbar");
		}

		/// <summary>
		/// Builds the click handler for one plain item. It calls submitHidden with the hidden input
		/// name, the item id and the form name, so the clicked id travels in the hidden field.
		/// </summary>
		private class ToolbarScriptRenderer : CATHTMLUtilities.ScriptRenderer
		{
			string _htmlName;
			string _formName;

			public ToolbarScriptRenderer(string iHtmlName, string iFormName)
			{
				_htmlName = iHtmlName;
				_formName = iFormName;
			}

			public virtual string getScript(String iMenuItem)
			{
				return "return submitHidden('"+_htmlName+"','"+iMenuItem+"','"+_formName+"');";
			}
		}

		/// <summary>
		/// Null or empty messages are dropped, because an empty hidden field means no toolbar item
		/// was clicked. Any other value is passed to the toolbar as the item id to activate.
		/// </summary>
		public override void translateMessage(CATNotificationList iNotifications, CATDialog iDialog, String iMessage, String iMessageEx)
		{
			if (iMessage == null) return;
			if (StringImpl.length(iMessage) == 0) return;

			((CATToolbar)iDialog)._internalActivate(iNotifications, iMessage);
		}

		/// <summary>
		/// An invisible toolbar takes no space. A browser-hosted one has a fixed 60x42, matching
		/// BrowserToolbarImageGen.getImageSize. Otherwise the size is measured by getToolbarSize
		/// with the same policy and orientation that render uses.
		/// </summary>
		public override CATSize computeSize(CATDialog iDialog)
		{
			if (!iDialog.getVisibility())
				return new CATSize(0,0);

			if (iDialog.getParent() is CATBrowser)
				return new CATSize(60, 42);

			CATToolbar toolbar = (CATToolbar)iDialog;

			CATMenuModel gmodel = toolbar.getModel();
			if (gmodel == null)
				return new CATSize(0, 0);

			bool bVertical = (toolbar.getLayout() == 0);

			CATSetting globalSettings = new CATSetting(iDialog.getSession().getEnv(), false);
			int nPolicy = CATJDialogPrefs.getToolbarDisplayPolicy(globalSettings);

			return getToolbarSize(iDialog, gmodel, nPolicy, bVertical, "Toolbar");
		}

		/// <summary>
		/// Writes one click image per item, and for a vertical toolbar puts each image in its own
		/// table row. xpos/ypos track each tile's offset within the whole toolbar so the drawer can
		/// paint the matching slice of one continuous background. When iPosition is null, the
		/// measured size becomes the position. The optional scroll area wraps the whole output.
		/// </summary>
		public static void renderToolbar(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, CATDialog iDialog, CATMenuModel iMenuModel, CATRect iPosition, int iPolicy, bool iVertical, bool iWithScroll, CATHTMLUtilities.ScriptRenderer iScriptRenderer, String iThemePrefix)
        {
			Enumeration eitems = iMenuModel.getItems(null, iDialog);
			if(eitems==null)
				return;

			String htmlName = iRenderer.getName(iDialog);

			// The enumeration is copied into a Vector so the loop can know the total count, which
			// it needs to spot the last item and to pass index and total to the sizing code.
			Vector items = new Vector();
			while(eitems.hasMoreElements())
				items.addElement(eitems.nextElement());

			CATTheme theme = CATHTMLTheme.getTheme(iDialog);
			CATSize size = getToolbarSize(iDialog, iMenuModel, iPolicy, iVertical, iThemePrefix);

			if(iPosition==null)
				iPosition = new CATRect(0,0,size.w, size.h);

			if (iWithScroll)
                _sr.renderOpenScrollArea(iRenderer, iDocumentWriter, iDialog, iPosition, iVertical);

			if(iVertical)
				iDocumentWriter.writeln("<table cellspacing=0 cellpadding=0>");
			else if (!iWithScroll)
				iDocumentWriter.writeln("<nobr>");

			CATMenuModelDisabledEx gmenuex = null;
			if(iMenuModel is CATMenuModelDisabledEx)
				gmenuex = (CATMenuModelDisabledEx)iMenuModel;

			// Every tile's cross-axis size is forced to the full toolbar extent (width when
			// vertical, height when horizontal), so tiles line up even when one item is smaller
			// than the others.
			CATSize vsize = _tbd.getSpaceSize(iDialog, iThemePrefix, iVertical);
			if(iVertical)
				vsize.w = size.w;
			else
				vsize.h = size.h;

			// Separator and spacer URIs are built lazily on first use and then reused for every
			// later separator or spacer.
			String gSpaceImage = null;
			CATSize sepSize = null;
			String gSepImage = null;

			int xpos = 0;
			int ypos = 0;

			for(int i=0; i<items.size(); ++i)
			{
				String sItem = (String)items.elementAt(i);
				// This literal id marks a separator in the item list. It is drawn as a
				// non-clickable image, with no highlight, name or script.
				if("$$$separator$$$".Equals(sItem))
				{
					if(gSepImage==null)
					{
						sepSize = _tbd.getSeparatorSize(iDialog, iThemePrefix, iVertical);
						if(iVertical)
							sepSize.w = size.w;
						else
							sepSize.h = size.h;

						// The offsets passed here are those of the first separator met; later
						// separators reuse this URI.
						gSepImage = _tbd.getSeparatorURI(iDialog, sepSize, iThemePrefix, iVertical, xpos, ypos, size);
					}

					if(iVertical)
						iDocumentWriter.writeln("<tr><td>");
					CATButton_html.renderClickImage(iRenderer, iDocumentWriter, gSepImage, null, null, null, false, null, false);
					if(iVertical)
						iDocumentWriter.writeln("</td></tr>");

					if(iVertical)
						ypos += sepSize.h;
					else
						xpos += sepSize.w;
				}
				else
				{
					String sIcon = null;
					// Icons are skipped only for policy 1. A missing icon, or one the theme cannot
					// load, falls back to DEFAULT_TOOLBAR_ICON. getToolbarSize applies the same
					// rule so the sizes match.
					if (iPolicy != 1)
					{
						sIcon = iMenuModel.getItemIcon(sItem, iDialog);
						if (sIcon == null || theme.getImage(sIcon) == null)
							sIcon = DEFAULT_TOOLBAR_ICON;
					}

					String sLabel = iMenuModel.getItemLabel(sItem, iDialog);
					// With no label from the model, the raw item id is shown instead.
					if (sLabel == null) sLabel = sItem;

					String ssLabel = null;
					if (iPolicy != 0)
						ssLabel = sLabel;


					// 'B' puts the label below the icon (policy 3); every other policy uses 'R',
					// label to the right.
					char textPos = (iPolicy == 3 ? 'B' : 'R');

					// Sizing always uses the "Normal" mode, so disabled and highlighted images of
					// an item share the same footprint.
					CATSize imgSize = _tbd.getImageSize(iDialog, iThemePrefix, iVertical, "Normal", sIcon, ssLabel, textPos, i, items.size());
					if(iVertical)
						imgSize.w = size.w;
					else
						imgSize.h = size.h;

					String sImage = null;
					String sImageHighlight = null;
					String sScript = null;

					bool bSubMenu = iMenuModel.isSubMenu(sItem, iDialog);

					// Disabled items get only a Disabled image, with no highlight and no script,
					// so they cannot be clicked. isDisabled is checked only when the model
					// implements CATMenuModelDisabledEx.
					if (gmenuex != null && gmenuex.isDisabled(sItem, null))
					{
						sImage = _tbd.getImageURI(iDialog, imgSize, iThemePrefix, iVertical, "Disabled", sIcon, ssLabel, bSubMenu, xpos, ypos, size, textPos);
					}
					else
					{
						sImage = _tbd.getImageURI(iDialog, imgSize, iThemePrefix, iVertical, "Normal", sIcon, ssLabel, bSubMenu, xpos, ypos, size, textPos);
						sImageHighlight = _tbd.getImageURI(iDialog, imgSize, iThemePrefix, iVertical, "Highlight", sIcon, ssLabel, bSubMenu, xpos, ypos, size, textPos);

						if(bSubMenu)
						{
							CATHTMLSessionManager sessionManager = (CATHTMLSessionManager)com.quavanex.catjdialog.CATSessionManager.getSessionManager(iDialog.getSession());
							// Menu.js and the popupExpandIcon global are written at most once per
							// document, guarded by the "InitMenu" key, however many submenu items
							// or toolbars are rendered.
							if(!iDocumentWriter.isScriptWritten("InitMenu"))
							{
								iDocumentWriter.includeScript("Menu.js");
								iDocumentWriter.writeScript("InitMenu", "<script>\npopupExpandIcon = '"+sessionManager.getIconURI("Theme_"+CATTheme.getThemeName(iDialog)+"/PopupExpand.gif")+"';\n</script>");
							}

							// A submenu click opens a popup instead of submitting. The submenu is
							// rendered as a JS array, and the same script renderer builds the
							// scripts for its entries, so a choice there submits just like a
							// top-level item.
							StringBuffer hs = new StringBuffer("JdgToolbar_raisePopup(event, ");
							hs.append(CATMenuServlet.renderMenuAsJSArray(iMenuModel, sItem, iDialog, sessionManager, iScriptRenderer));
							hs.append(')');
							sScript = hs.ToString();
						}
						else
							sScript = iScriptRenderer.getScript(sItem);
					}

					if(iVertical)
						iDocumentWriter.writeln("<tr><td>");
					// The element name is "TOOL_" plus the normalized item id, "@" and the
					// toolbar's HTML name. For example, item "a/b" in toolbar "tb1" becomes
					// "TOOL_a_b@tb1".
					CATButton_html.renderClickImage(iRenderer, iDocumentWriter, sImage, sImageHighlight, "TOOL_"+normalize(sItem)+"@"+htmlName, sScript, true, sLabel, false);
					if(iVertical)
						iDocumentWriter.writeln("</td></tr>");

					if(iVertical)
						ypos += imgSize.h;
					else
						xpos += imgSize.w;

					// Spacers are emitted only when the theme gives a non-zero space on both axes,
					// and only after non-separator items that are not last in the list.
					if(vsize.w>0 && vsize.h>0)
					{
						if(i<(items.size()-1))
						{
							if(gSpaceImage==null)
								gSpaceImage = _tbd.getSpaceURI(iDialog, vsize, iThemePrefix, iVertical, xpos, ypos, size);

							if(iVertical)
								iDocumentWriter.writeln("<tr><td>");
							CATButton_html.renderClickImage(iRenderer, iDocumentWriter, gSpaceImage, null, null, null, false, null, false);
							if(iVertical)
								iDocumentWriter.writeln("</td></tr>");
						
							if(iVertical)
								ypos += vsize.h;
							else
								xpos += vsize.w;
						}
					}
				}
			}

			if(iVertical)
				iDocumentWriter.writeln("</table>");
			else if (!iWithScroll)
				iDocumentWriter.writeln("</nobr>");

			if (iWithScroll)
				_sr.renderCloseScrollArea(iRenderer, iDocumentWriter, iDialog, iPosition, iVertical);
		}

		/// <summary>
		/// Adds up tile sizes along the main axis, with one theme space between consecutive items,
		/// and takes the maximum across. Example: horizontal, items 30 wide, a 6-wide separator and
		/// a 30-wide item, space 2, gives w = 30+2+6+2+30 = 70. A null item enumeration gives 0x0.
		/// </summary>
		public static CATSize getToolbarSize(CATDialog iDialog, CATMenuModel iMenuModel, int iPolicy, bool iVertical, String iThemePrefix)
		{
			CATSize size = new CATSize(0, 0);

			Enumeration eitems = iMenuModel.getItems(null, iDialog);
			if (eitems == null)
				return size;

			Vector items = new Vector();
			while(eitems.hasMoreElements())
				items.addElement(eitems.nextElement());

			CATTheme theme = CATHTMLTheme.getTheme(iDialog);

			CATSize spaceSize = _tbd.getSpaceSize(iDialog, iThemePrefix, iVertical);

			CATSize sepSize = null;

			for (int i = 0; i < items.size(); ++i)
			{
				String sItem = (String)items.elementAt(i);
				CATSize imgSize = null;

				if ("$$$separator$$$".Equals(sItem))
				{
					if (sepSize == null)
						sepSize = _tbd.getSeparatorSize(iDialog, iThemePrefix, iVertical);
					imgSize = sepSize;
				}
				else
				{
					String sIcon = null;
					if (iPolicy != 1)
					{
						sIcon = iMenuModel.getItemIcon(sItem, iDialog);
						if (sIcon == null || theme.getImage(sIcon) == null)
							sIcon = DEFAULT_TOOLBAR_ICON;
					}

					String sLabel = iMenuModel.getItemLabel(sItem, iDialog);
					if (sLabel == null) sLabel = sItem;

					String ssLabel = null;
					if (iPolicy != 0)
						ssLabel = sLabel;

					char textPos = (iPolicy == 3 ? 'B' : 'R');

					// Passes index and total so the drawer can add the background skin's end
					// margins only on the first and last items.
					imgSize = _tbd.getImageSize(iDialog, iThemePrefix,iVertical, "Normal", sIcon, ssLabel, textPos, i, items.size());
				}

				if (iVertical)
				{
					size.h += imgSize.h;
					size.w = Math.Max(size.w, imgSize.w);

					if (i < (items.size() - 1))
						size.h += spaceSize.h;
				}
				else
				{
					size.w += imgSize.w;
					size.h = Math.Max(size.h, imgSize.h);
					if (i < (items.size() - 1))
						size.w += spaceSize.w;
				}
			}

			return size;
		}

		
		#region Browser looks

		/// <summary>
		/// These static fields are shared by all renderers. Creating _tbd runs its constructor,
		/// which registers the drawer with CATDrawServlet once, when the class is first used.
		/// </summary>
		static CATScrollRenderer _sr = CATScrollRenderer.get();
		static ToolbarDrawer _tbd = new ToolbarDrawer();
		static String DEFAULT_TOOLBAR_ICON = "I_DefaultToolbar.gif";
		/// <summary>
		/// A generator per renderer instance; each construction registers a new one with
		/// CATDrawServlet.
		/// </summary>
		BrowserToolbarImageGen _btig;

		public CATToolbar_html()
		{
			_btig = new BrowserToolbarImageGen();
        }

		/// <summary>
		/// Draws a browser-style table of buttons sized by the theme's button skin, then a filler
		/// cell that stretches the background across the rest of the given position. Checked items
		/// use the Highlight skin. For browser type 2 below version 6, plain resource icons are
		/// used instead of generated images.
		/// </summary>
		public virtual void renderBrowserToolbar(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, CATDialog iDialog, CATRect iPosition)
		{
			CATToolbar toolbar = (CATToolbar)iDialog;

			String htmlName = iRenderer.getName(iDialog);

			CATTheme theme = CATHTMLTheme.getTheme(iDialog);

			CATMenuModel gmodel = toolbar.getModel();
			if (gmodel == null)
				return;

			CATSkin bgskin;
			CATSize imageSize = new CATSize(0, 0);
			// Layout 0 is vertical here too: one row per button, and the "V" skin variants.
			if(toolbar.getLayout() == 0)
			{
				bgskin = theme.getSkin("Toolbar.ButtonV");
				imageSize = bgskin.getPreferredSize();
			}
			else
			{
				bgskin = theme.getSkin("Toolbar.Button");
				imageSize = bgskin.getPreferredSize();
			}

			iDocumentWriter.addHiddenInput(htmlName, "");

			iDocumentWriter.write("<TABLE HEIGHT=100% cellspacing=0 cellpading=0>\n");

			if(toolbar.getLayout() != 0)
				iDocumentWriter.write("<TR>");

			// Counts the buttons written, so the filler can be sized from the width or height they
			// leave over.
			int longueur = 0;
			// Items are read with null filters, unlike the main path, which passes the dialog.
			Enumeration eitems = gmodel.getItems(null, null);
			while(eitems.hasMoreElements())
			{
				if(toolbar.getLayout() == 0)
					iDocumentWriter.write("<TR>");

				String item = (String)eitems.nextElement();
				String im = gmodel.getItemIcon(item, null);
				longueur++;
				if ((iRenderer.getBrowser().getType() == 2) && (iRenderer.getBrowser().getVersion() < 6))
				{
					String script = "return submitHidden('"+htmlName+"','"+item+"','"+iDocumentWriter.getFormName()+"');";
					CATButton_html.renderClickImage(iRenderer, iDocumentWriter, iRenderer.getResourceURI(im), null, "TOOL_"+normalize(item)+"@"+htmlName, script, false, gmodel.getItemLabel(item, null), false);
				}
				else if(gmodel.isChecked(item, null))
                {
					iDocumentWriter.write("<TD class=Toolbar><img onClick=\"return submitHidden('"+htmlName+"','"+item+"','"+iDocumentWriter.getFormName()+"');\" src='");
					if(toolbar.getLayout() == 0)
						iDocumentWriter.write(_btig.getURI(iDialog, imageSize.w, imageSize.h, "Toolbar.HighlightV", im));
					else
						iDocumentWriter.write(_btig.getURI(iDialog, imageSize.w, imageSize.h, "Toolbar.Highlight", im));
					iDocumentWriter.writeln("'></td>");
                }
				else
                {
					iDocumentWriter.write("<TD class=Toolbar><img onClick=\"return submitHidden('"+htmlName+"','"+item+"','"+iDocumentWriter.getFormName()+"');\" src='");
					if(toolbar.getLayout() == 0)
						iDocumentWriter.write(_btig.getURI(iDialog, imageSize.w, imageSize.h, "Toolbar.ButtonV", im));
					else
						iDocumentWriter.write(_btig.getURI(iDialog, imageSize.w, imageSize.h, "Toolbar.Button", im));
					iDocumentWriter.writeln("'></TD>");
                }
				if(toolbar.getLayout() == 0)
					iDocumentWriter.writeln("</TR>");
			}

			if(toolbar.getLayout() != 0)
			{
				CATSkin bgskinx = theme.getSkin("Toolbar.Background2");
				if (bgskinx is CATSkinImage)
				{
					iDocumentWriter.write("<TD WIDTH=100% HEIGHT=100%><img src='");
					iDocumentWriter.write(iRenderer.getIconURI(((CATSkinImage)bgskinx).getImageName()));
					iDocumentWriter.writeln("' WIDTH=100% HEIGHT=100% BORDER=0></td>");
				}
				else
				{
					iDocumentWriter.write("<TD><img src='");
					// The filler width is the position width minus all buttons. For example, 500
					// wide with 4 buttons of 60 gives 260. Since that depends on the current
					// position, the document is marked to reload on resize.
					iDocumentWriter.write(_btig.getURI(iDialog, iPosition.w - longueur*imageSize.w, imageSize.h, "Toolbar.Background2"));
					iDocumentWriter.writeln("'></td>");
					iDocumentWriter.setReloadOnResize();
				}
			}
			else
			{
				iDocumentWriter.write("</TR><TR HEIGHT=100%>");
				CATSkin bgskinv = theme.getSkin("Toolbar.BackgroundV");
				if (bgskinv is CATSkinImage)
				{
					iDocumentWriter.write("<TD HEIGHT=100%><img src='");
					iDocumentWriter.write(iRenderer.getIconURI(((CATSkinImage)bgskinv).getImageName()));
					iDocumentWriter.writeln("' HEIGHT=100% WIDTH=100% BORDER=0></TD>");
				}
				else
				{
					iDocumentWriter.write("<TD><img src='");
					// The vertical counterpart: the filler height is the position height minus one
					// button height per item.
					iDocumentWriter.write(_btig.getURI(iDialog, imageSize.w, iPosition.h - longueur*imageSize.h, "Toolbar.BackgroundV"));
					iDocumentWriter.writeln("'></td>");
					iDocumentWriter.setReloadOnResize();
				}
			}


			iDocumentWriter.write("</TR></TABLE>\n");

			if (toolbar.getParent() is CATBrowser)
			{
				CATBrowser browser = (CATBrowser)toolbar.getParent();
				// When the browser's toolbar is not expanded, the page collapses the tree zone
				// once it has loaded.
				if (!browser.getToolbarExpanded())
					iDocumentWriter.addBodyEventHandler("onLoad", "collapseTreeZone();");
			}
		}

		/// <summary>
		/// Replaces backslash, quotes, slash, newline, tab and angle brackets with '_' so an item
		/// id can be used inside an HTML element name. Other characters are kept and the length is
		/// unchanged. Null returns null.
		/// </summary>
		static String normalize(String iString)
		{
			if (iString == null) return null;
			StringBuffer sb = new StringBuffer(StringImpl.length(iString));
			for (int i = 0; i < StringImpl.length(iString); i++)
			{
				char curChar = StringImpl.charAt(iString, i);
				switch (curChar)
				{
					case '\\':
					case '"':
					case '\'':
					case '/':
					case '\n':
					case '\t':
					case '>':
					case '<':
						sb.append('_');
						break;
					default:
						sb.append(StringImpl.charAt(iString, i));
						break;
				}
			}
			return sb.ToString();
		}


		/// <summary>
		/// Draws and measures toolbar tiles from string argument arrays. The array length chooses
		/// the kind: 2 (size) or 6 (image) entries mean a spacer, 3 or 7 a separator, and 8 (size)
		/// or 11 (image) an item. The constructor registers the instance with CATDrawServlet, and
		/// the URI helpers pass this same instance.
		/// </summary>
		public class ToolbarDrawer : CATIImageGenerator
		{
			public ToolbarDrawer()
			{
				CATDrawServlet.register(this);
			}

			/// <summary>
			/// Image arrays start with prefix, orientation letter, this tile's x/y offset and the
			/// full toolbar width/height. The background skin is painted at the negated offset with
			/// the full size, so each tile shows its own slice. For example, a tile at x 40 in a
			/// 200-wide bar shows columns 40 onward.
			/// </summary>
			public virtual void drawImage(CATTheme iTheme, CATIGraphicContext iGC, CATSize iSize, String[] iArgs)
			{
				int argIndex = 0;
				String prefix = iArgs[argIndex++];

				bool isVertical = iArgs[argIndex++][0] == 'V';
				int posx = Int32.Parse(iArgs[argIndex++]);
				int posy = Int32.Parse(iArgs[argIndex++]);
				int hergo = Int32.Parse(iArgs[argIndex++]);
				int verto = Int32.Parse(iArgs[argIndex++]);

				// Exactly six entries means a spacer, which is only the background slice.
				if (argIndex >= iArgs.Length)
				{
					CATSkin bgskin = iTheme.getSkin(prefix+".ToolbarBg");
					if (bgskin is CATSkinDefault)
						bgskin = iTheme.getSkin("Button.Normal");

					bgskin.paint(iGC, -posx, -posy, hergo, verto);
				}
				else if (iArgs.Length == 7)
				{
					CATSkin bgskin = iTheme.getSkin(prefix+".ToolbarBg");
					if (bgskin is CATSkinDefault)
						bgskin = iTheme.getSkin("Button.Normal");
					bgskin.paint(iGC, -posx, -posy, hergo, verto);

					// The separator mark is centered on its preferred size. Without a themed
					// separator skin, a black rectangle inset 2 pixels on each side is drawn.
					CATSkin sepskin = iTheme.getSkin(prefix+(isVertical ? ".ToolbarSepV" : ".ToolbarSepH"));
					if (sepskin is CATSkinDefault)
						iGC.fillRect(com.quavanex.catjdialog.theme.CATColorFactory.getColor(0,0,0), 2,2, iSize.w-4, iSize.h-4);
					else
					{
						CATSize sepsize = sepskin.getPreferredSize();
						sepskin.paint(iGC, (iSize.w - sepsize.w) / 2, (iSize.h - sepsize.h) / 2, sepsize.w, sepsize.h);
					}
				}
				else
				{
					// The mode ("Normal", "Disabled" or "Highlight") acts as the id that selects
					// the mode-specific skins, font and color. The eleventh entry, when present,
					// is the submenu flag.
					String id = iArgs[argIndex++];
					String image = iArgs[argIndex++];
					String label = iArgs[argIndex++];
					char textPos = iArgs[argIndex++][0];
					bool submenu = false;
					if (iArgs.Length == 11)
						submenu = "true".Equals(iArgs[argIndex++]);

					CATRect r = new CATRect(0, 0, iSize.w, iSize.h);

					CATSkin skin = iTheme.getSkin(prefix+".ToolbarBg");
					CATSkin skinIn = iTheme.getSkin(prefix+"."+id+".ToolbarBut");
					if (skin is CATSkinDefault) skin = null;
					if (skinIn is CATSkinDefault) skinIn = null;

					CATIFont labelFont = iTheme.getFont(prefix+"."+id+".Font");
					CATIColor labelColor = iTheme.getColor(prefix+"."+id+".Text");

					// When the theme has neither toolbar skin, "Toolbar" prefixes fall back to the
					// Button.<mode> skin as the outer skin, and other prefixes to
					// Table.Toolbar.<mode>.Background as the inner skin. The font and color follow
					// the same fallback.
					if (skin == null && skinIn == null)
						if (prefix.Equals("Toolbar"))
						{
							skin = iTheme.getSkin("Button." + id);
							labelFont = iTheme.getFont("Button." + id + ".Font");
							labelColor = iTheme.getColor("Button." + id + ".Text");
						}
						else
						{
							skinIn = iTheme.getSkin("Table.Toolbar."+id+".Background");
							labelFont = iTheme.getFont("Table.Toolbar." + id + ".Font");
							labelColor = iTheme.getColor("Table.Toolbar." + id + ".Text");
						}

					if (skin != null)
					{
						skin.paint(iGC, -posx, -posy, hergo, verto);

						// The outer skin's margins shrink the content box only on the toolbar's
						// outer edges: left when the offset is 0, right when the tile ends at the
						// full width, and likewise on the vertical axis. This mirrors
						// getImageSize, which adds those margins only to the first and last items.
						CATRect rr = skin.getMargins();
						if (posx == 0)
						{
							r.x += rr.x;
							r.w -= rr.x;
						}

						if (posx + iSize.w == hergo)
							r.w -= rr.w;

						if (posy == 0)
						{
							r.y += rr.y;
							r.h -= rr.y;
						}

						if (posy + iSize.h == verto)
							r.h -= rr.h;
					}

					if (skinIn != null)
					{
						// The inner skin fills the content box left by the outer one, and its
						// margins shrink the box again before the icon and label are placed.
						skinIn.paint(iGC, r.x, r.y, r.w, r.h);
						CATRect rr = skinIn.getMargins();
						r.x = r.x + rr.x;
						r.y = r.y + rr.y;
						r.w = r.w - (rr.w + rr.x);
						r.h = r.h - (rr.h + rr.y);
					}

					CATIImage im = null;
					if (image != null && StringImpl.length(image) > 0)
					{
						im = iTheme.getImage(image);
						// Icons go through the theme's "Overlay" filter, or a default
						// CATMaskFilter when the theme has none.
						CATIImageFilter imfilter = iTheme.getFilter("Overlay");
						if (imfilter == null)
							imfilter = new CATMaskFilter();
						im = CATImageFactory.getFilteredImage(im, imfilter);
					}

					CATSize textsize = null;
					if (label != null && StringImpl.length(label) > 0 && labelFont != null)
						textsize = labelFont.getStringDimension(label);

					// With no icon, the label is centered. With no drawable label, the icon is
					// centered. With both, they are laid out by textPos.
					if (im == null)
					{
						int tx = r.x + (r.w - textsize.w) / 2;
						int ty = r.y + (r.h - textsize.h) / 2;
						iGC.drawString(labelFont, labelColor, label, tx, ty);
					}
					else if (textsize == null)
					{
						int imx = r.x + (r.w - im.getWidth()) / 2;
						int imy = r.y + (r.h - im.getHeight()) / 2;
						iGC.drawImage(im, imx, imy, im.getWidth(), im.getHeight());
					}
					else
					{
						switch(textPos)
						{
							case 'R':
							{
								// Three equal gaps: before the icon, between icon and label, and
								// what is left after the label. For example, a content width of
								// 100, label 50 and icon 20 give gaps of 10, the icon at +10 and
								// the label at +40.
								int marge = (r.w - textsize.w - im.getWidth()) / 3;
								int imy = r.y + (r.h - im.getHeight()) / 2;
								iGC.drawImage(im, r.x + marge, imy, im.getWidth(), im.getHeight());
								int ty = r.y + (r.h - textsize.h) / 2;
								iGC.drawString(labelFont, labelColor, label, r.x + marge + im.getWidth() + marge, ty);
								break;
							}
							case 'L':
							{
								int marge = (r.w - textsize.w - im.getWidth()) / 3;
								int ty = r.y + (r.h - textsize.h) / 2;
								iGC.drawString(labelFont, labelColor, label, r.x + marge, ty);
								int imy = r.y + (r.h - im.getHeight()) / 2;
								iGC.drawImage(im, r.x + marge + textsize.w + marge, imy, im.getWidth(), im.getHeight());
								break;
							}
							case 'B':
							{
								// The vertical version of the three-gap layout: the icon on top,
								// then the label below it, both centered horizontally.
								int marge = (r.h - textsize.h - im.getHeight()) / 3;
								int imx = r.x + (r.w - im.getWidth()) / 2;
								iGC.drawImage(im, imx, r.y + marge, im.getWidth(), im.getHeight());
								int tx = r.x + (r.w - textsize.w) / 2;
								iGC.drawString(labelFont, labelColor, label, tx, r.y + marge + im.getHeight() + marge);
								break;
							}
							case 'T':
							{
								int marge = (r.h - textsize.h - im.getHeight()) / 3;
								int tx = r.x + (r.w - textsize.w) / 2;
								iGC.drawString(labelFont, labelColor, label, tx, r.y + marge);
								int imx = r.x + (r.w - im.getWidth()) / 2;
								iGC.drawImage(im, imx, r.y + marge + textsize.h + marge, im.getWidth(), im.getHeight());
								break;
							}
						}
					}

					if (submenu)
					{
						// Submenu items get an arrow at the bottom-right corner of the content
						// box. It uses the themed arrow skin if there is one, otherwise the
						// current theme's SortedAsc.gif with 3-pixel margins, drawn only if that
						// image exists.
						CATSkin arrowSkin = iTheme.getSkin(prefix+"."+id+(isVertical ? ".ToolbarArrowV" : ".ToolbarArrowH"));
						if (!(arrowSkin is CATSkinDefault))
						{
							CATRect margins = arrowSkin.getMargins();
							CATSize pref = arrowSkin.getPreferredSize();
							arrowSkin.paint(iGC, r.x + r.w - margins.w - pref.w, r.y + r.h - margins.h - pref.h, pref.w, pref.h);
						}
						else    // Choose a default expander
						{
							CATIImage expander = iTheme.getImage("Theme_" + CATTheme.getThemeName(CATSession.getCurrentSession()) + "/SortedAsc.gif");
							if (expander != null)
							{
								int marginh = 3;
								int marginv = 3;
								iGC.drawImage(expander, r.x + r.w - marginh - expander.getWidth(), r.y + r.h - marginv - expander.getHeight());
							}
						}
					}
				}
			}

			/// <summary>
			/// Sizes a tile from its argument array. A spacer uses the theme's Space integer on the
			/// main axis and 0 on the other. A separator uses its skin's preferred size, or 6x6
			/// without one. An item adds icon and label sizes along the textPos axis, then adds
			/// skin margins.
			/// </summary>
			public virtual CATSize getImageSize(CATTheme iTheme, String[] iArgs)
			{
				int argIndex = 0;
				String prefix = iArgs[argIndex++];
				bool isVertical = iArgs[argIndex++][0] == 'V';

				if (iArgs.Length == 2)	// Space
				{
					int space = iTheme.getInteger(prefix+".Space");
					if (isVertical != false)
						return new CATSize(0, space);
					else
						return new CATSize(space, 0);
				}
				else if (iArgs.Length == 3)	// Separator
				{
					CATSkin sepskin = iTheme.getSkin(prefix+(isVertical ? ".ToolbarSepV" : ".ToolbarSepH"));
					if (sepskin is CATSkinDefault)
						return new CATSize(6, 6);
					else
						return sepskin.getPreferredSize();
				}

				String id = iArgs[argIndex++];
				String image = iArgs[argIndex++];
				String label = iArgs[argIndex++];
				char textPos = iArgs[argIndex++][0];
				int index = Int32.Parse(iArgs[argIndex++]);
				int total = Int32.Parse(iArgs[argIndex++]);

				CATSize size = new CATSize(0, 0);

				// Set only for the Button.<mode> fallback, whose margins are added on all four
				// sides with no per-index rule.
				bool browser = false;

				CATSkin skin = iTheme.getSkin(prefix+".ToolbarBg");
				CATSkin skinIn = iTheme.getSkin(prefix+"."+id+".ToolbarBut");
				if (skin is CATSkinDefault) skin = null;
				if (skinIn is CATSkinDefault) skinIn = null;

				CATIFont labelFont = iTheme.getFont(prefix+"."+id+".Font");

				if (skin == null && skinIn == null)
					if (prefix.Equals("Toolbar"))
					{
						browser = true;
						skin = iTheme.getSkin("Button." + id);
						labelFont = iTheme.getFont("Button." + id + ".Font");
					}
					else
					{
						skinIn = iTheme.getSkin("Table.Toolbar."+id+".Background");
						labelFont = iTheme.getFont("Table.Toolbar." + id + ".Font");
					}

				if (image != null && StringImpl.length(image) > 0)
				{
					CATIImage im = iTheme.getImage(image);
					if (im != null)
					{
						size.w = im.getWidth();
						size.h = im.getHeight();
					}
				}

				if (label != null && StringImpl.length(label) > 0 && labelFont != null)
				{
					CATSize ext = labelFont.getStringDimension(label);
					// For label left or right, widths add and the height is the larger one; for
					// top or bottom, heights add and the width is the larger one.
					if (textPos == 'R' || textPos == 'L')
					{
						size.w += ext.w;
						size.h = Math.Max(size.h, ext.h);
					}
					else
					{
						size.h += ext.h;
						size.w = Math.Max(size.w, ext.w);
					}
				}

				if (browser)
				{
					CATRect m = skin.getMargins();
					size.w += m.x + m.w;
					size.h += m.y + m.h;
					return size;
				}

				// The inner skin adds its margins around the content and then enforces at least
				// its preferred size.
				if (skinIn != null)
				{
					CATRect m = skinIn.getMargins();
					size.w += m.w + m.x;
					size.h += m.h + m.y;
					CATSize pref = skinIn.getPreferredSize();
					size.w = Math.Max(size.w, pref.w);
					size.h = Math.Max(size.h, pref.h);
				}

				// Across the bar, the outer skin's two margins are always added. Along the bar,
				// the leading margin goes only to the first item and the trailing one only to the
				// last, so the whole strip carries one pair of end margins.
				if (skin != null)
				{
					CATRect m = skin.getMargins();
					if (isVertical)
					{
						size.w += m.w + m.x;
						if (index == 0)
							size.h += m.y;
						if (index == total - 1)
							size.h += m.h;
					}
					else
					{
						size.h += m.h + m.y;
						if (index == 0)
							size.w += m.x;
						if (index == total - 1)
							size.w += m.w;
					}
				}

				return size;
			}

			public virtual String getName()
			{
				return "TB";
			}

			/// <summary>
			/// Wraps the parameters in the 8-entry item array, with the position as index and
			/// total, and measures them with the theme of the dialog.
			/// </summary>
			public CATSize getImageSize(CATDialog iDialog, String iPrefix, bool iVertical, String iMode, String iIcon, String iLabel, char iTextPos, int iPosition, int iTotal)
			{
				CATTheme theme = CATHTMLTheme.getTheme(iDialog);
				return getImageSize(theme, new String[] { iPrefix, (iVertical ? "V" : "H"), iMode, iIcon, iLabel, StringImpl.valueOf(iTextPos), StringImpl.valueOf(iPosition), StringImpl.valueOf(iTotal) });
			}

			public String getImageURI(CATDialog iDialog, CATSize iSize, String iPrefix, bool iVertical, String iMode, String iIcon, String iLabel, bool iSubMenu, int iOffX, int iOffY, CATSize iFullSize, char iTextPos)
			{
				// Builds the 11-entry item array: prefix, orientation, offsets, full size, mode,
				// icon, label, text position and submenu flag, in the order drawImage reads them.
				return CATDrawServlet.getImageURI(iDialog, this, iSize, new String[] { iPrefix, (iVertical ? "V" : "H"), StringImpl.valueOf(iOffX), StringImpl.valueOf(iOffY), StringImpl.valueOf(iFullSize.w), StringImpl.valueOf(iFullSize.h), iMode, iIcon, iLabel, StringImpl.valueOf(iTextPos), StringImpl.valueOf(iSubMenu) });
			}

			public CATSize getSpaceSize(CATDialog iDialog, String iPrefix, bool iVertical)
			{
				CATTheme theme = CATHTMLTheme.getTheme(iDialog);
				// The 2-entry array chooses the spacer branch of getImageSize.
				return getImageSize(theme, new String[] { iPrefix, (iVertical ? "V" : "H") });
			}

			public String getSpaceURI(CATDialog iDialog, CATSize iSize, String iPrefix, bool iVertical, int iOffX, int iOffY, CATSize iFullSize)
			{
				// The 6-entry array chooses the background-only branch of drawImage.
				return CATDrawServlet.getImageURI(iDialog, this, iSize, new String[] { iPrefix, (iVertical ? "V" : "H"), StringImpl.valueOf(iOffX), StringImpl.valueOf(iOffY), StringImpl.valueOf(iFullSize.w), StringImpl.valueOf(iFullSize.h) });
			}

			public CATSize getSeparatorSize(CATDialog iDialog, String iPrefix, bool iVertical)
			{
				CATTheme theme = CATHTMLTheme.getTheme(iDialog);
				// The third entry only makes the length 3 so the separator branch is chosen; its
				// value is not read.
				return getImageSize(theme, new String[] { iPrefix, (iVertical ? "V" : "H"), "Sep" });
			}

			public String getSeparatorURI(CATDialog iDialog, CATSize iSize, String iPrefix, bool iVertical, int iOffX, int iOffY, CATSize iFullSize)
			{
				// The 7-entry array chooses the separator branch of drawImage.
				return CATDrawServlet.getImageURI(iDialog, this, iSize, new String[] { iPrefix, (iVertical ? "V" : "H"), StringImpl.valueOf(iOffX), StringImpl.valueOf(iOffY), StringImpl.valueOf(iFullSize.w), StringImpl.valueOf(iFullSize.h), "Sep" });
			}
		}


		/// <summary>
		/// Draws the browser-style buttons and fillers: one named skin stretched over the whole
		/// image, optionally with an icon centered on top. getImageSize always reports 60x42,
		/// whatever the arguments.
		/// </summary>
		public class BrowserToolbarImageGen : CATIImageGenerator
		{
			public BrowserToolbarImageGen()
			{
				CATDrawServlet.register(this);
			}

			public String getURI(CATDialog iDialog, int w, int h, String iName)
			{
				return CATDrawServlet.getImageURI(iDialog, this, new CATSize(w, h), new String[] { iName });
			}

			public String getURI(CATDialog iDialog, int w, int h, String iName1, String iName2)
			{
				return CATDrawServlet.getImageURI(iDialog, this, new CATSize(w, h), new String[] { iName1, iName2 });
			}

			public virtual void drawImage(CATTheme iTheme, CATIGraphicContext iGC, CATSize iSize, String[] iArgs)
			{
				CATSkin skin = iTheme.getSkin(iArgs[0]);
				skin.paint(iGC, 0, 0, iSize.w, iSize.h);
				// A second argument is an icon name. It is drawn through a CATMaskFilter and
				// centered, and skipped if the theme cannot load it.
				if (iArgs.Length > 1)
				{
					CATIImage icon = iTheme.getImage(iArgs[1]);
					if (icon != null)
					{
						CATIImageFilter filter = new CATMaskFilter(128, 128, 128);
						icon = CATImageFactory.getFilteredImage(icon, filter);
						iGC.drawImage(icon, iSize.w / 2 - icon.getWidth() / 2, iSize.h / 2 - icon.getHeight() / 2, icon.getWidth(), icon.getHeight());
					}
				}
			}

			public virtual CATSize getImageSize(CATTheme iTheme, String[] iArgs)
			{
				return new CATSize(60, 42);
			}

			/// <summary>
			/// The name this generator reports; ToolbarDrawer reports "TB".
			/// </summary>
			public virtual String getName()
			{
				return "BTB";
			}
		}
		#endregion
    }
}
