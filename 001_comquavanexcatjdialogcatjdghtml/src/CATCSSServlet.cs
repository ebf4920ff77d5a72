/*
 * Serves a cascading style sheet built from the session's theme. request looks up a CATTheme from
 * the session and path, sets the text/css type and cache headers, and writes the text that getCSS
 * returns. getCSS emits a fixed sequence of CSS rules into one StringBuilder, filling in colours,
 * fonts, skins and integer sizes from theme keys, and varies a few rules by browser type and
 * version. printbg, printbrdrbgclr and printfont turn a theme key or font into declaration lines,
 * and the println overloads append their pieces followed by a newline. No per-request state is
 * kept in fields; the only shared values read are the static trace and
 * CATDrawServlet._transparentColor.
 */
using com.quavanex.catjdialog.theme;
using com.quavanex.catjsystem;

namespace com.quavanex.catjdialog.catjdghtml {
    /// <summary>
    /// The request override is the entry point. Every other member is a private helper reached from
    /// it, either directly or through getCSS.
    /// </summary>
    public class CATCSSServlet : CATServlet {
        /// <summary>
        /// Static tracer shared by all instances; request writes the path info to it once per call.
        /// </summary>
        private static CATTrace _trace = new CATTrace("CATJDialog.CATCSSServlet");

        /// <summary>
        /// Handles one stylesheet request. The path info goes to the trace and, with the session,
        /// selects the theme. The request's browser properties drive the browser-specific branches
        /// in getCSS. The whole sheet is built in memory first and then written with a single print
        /// call.
        /// </summary>
        public override void request(string iPathInfo, CATSession iSession, CATServletRequest iRequest) {
            // LOG
            _trace.println((iPathInfo));
            // Set content-type
            iRequest.setContentType("text/css");
            // The time is read once, so Last-Modified and Date carry the same value and Expires is
            // exactly 3,600,000 ms (one hour) later. For example, a request at time T gets Expires
            // T + 3600000.
            long time = java.lang.System.currentTimeMillis();
            iRequest.setDateHeader("Last-Modified", time);
            iRequest.setDateHeader("Date", time);
            iRequest.setDateHeader("Expires", time + 3600000);
            // The theme lookup receives the session and the raw path info. The returned theme
            // supplies every colour, font, skin and integer used in the sheet. Its getName()
            // result is passed separately to getCSS, where it is used only for the tree image
            // folder.
            CATTheme atheme = CATHTMLTheme.getTheme(iSession, iPathInfo);
            // Read once and handed to getCSS, which uses only its type and version.
            com.quavanex.catjsystem.CATBrowserProperties catbrowserproperties = iRequest.getBrowserProperties();
            // Send css
            java.io.PrintWriter printwriter = new java.io.PrintWriter(iRequest.getOutput());
            // The theme's name is the path without its leading slash, e.g. "/Blue" gives "Blue" (no path:
            // the session's theme). That name is used only to build the tree image folder "Theme_Blue";
            // every colour and font comes from atheme.
            printwriter.print((getCSS(atheme.getName(), atheme, iSession, catbrowserproperties)).ToString());
            // Flushing pushes the printed text through the writer to the request output. The
            // writer is not closed here.
            printwriter.flush();
        }

        /// <summary>
        /// Builds the whole sheet in one pass and returns the buffer unconverted; request calls
        /// ToString on it. Theme lookups are made per declaration, so a key used by several rules
        /// is read several times. iThemeName only builds the tree image path, and iTheme supplies
        /// everything else.
        /// </summary>
        private System.Text.StringBuilder getCSS(string iThemeName, CATTheme iTheme, CATSession iSession, CATBrowserProperties iBrowser) {
            CATTheme atheme = iTheme;
            System.Text.StringBuilder stringbuffer = new System.Text.StringBuilder();
            string pointerCursor;
            // Browser type 1 gets the cursor keyword hand; every other type gets pointer. The
            // chosen word is reused for every clickable rule below, including toolbar images, tree
            // nodes, toolbar cells, calendar cells and links.
            if (iBrowser.getType() == 1) {
                pointerCursor = "hand";
            } else {
                pointerCursor = "pointer";
            }
            // True only for browser type 2 with a version below 6.0. For example, type 2 at 4.7
            // gives true and type 2 at 6.0 gives false. When true, the .textfield and
            // textarea.MVCombo rules drop their colour, border and padding lines, and the table
            // loop adds the a.T<j> and a.T<j>B anchor rules.
            bool oldNetscape = iBrowser.getType() == 2 && iBrowser.getVersion() < 6.0F;
            // Table header and toolbar cells get this fixed keyword instead of pointerCursor.
            string defaultCursor = "default";
            // Base URI for static resources, ending in a slash so that "resources/graphic/..." can
            // be appended directly. For example, a file URI of /app/file yields
            // /app/file/resources/graphic/slider.cur.
            string resourceURI = com.quavanex.catjsystem.CATServletManager.getURI(iSession, "file") + "/";
            println(stringbuffer, ".JdgDynImg {");
            // The Chroma filter line is written only when CATDrawServlet._transparentColor is set
            // and the browser type is 1; otherwise .JdgDynImg is an empty rule. The colour name is
            // taken as it stands from that shared static field.
            if (CATDrawServlet._transparentColor != null && iBrowser.getType() == 1) {
                println(stringbuffer, "\tfilter:progid:DXImageTransform.Microsoft.Chroma(color=", CATDrawServlet._transparentColor.getName(), ");");
            }
            println(stringbuffer, "}");
            // This rule writes no image itself, only how one is placed: anchored at the bottom and
            // repeated horizontally.
            println(stringbuffer, "td.JdgTopWPF {");
            println(stringbuffer, "\tbackground-position:bottom;");
            println(stringbuffer, "\tbackground-repeat:repeat-x;");
            println(stringbuffer, "}");
            // Default body style. Its background comes from printbg for the Background key, which
            // may be a skin image, a flat skin colour or a plain colour. Text colour and font come
            // from Text and Font.
            println(stringbuffer, ".JdgDefBody {");
            printbg(stringbuffer, atheme, resourceURI, "Background");
            println(stringbuffer, "\tcolor:", atheme.getColor("Text").getName(), ";");
            printfont(stringbuffer, atheme.getFont("Font"));
            println(stringbuffer, "\tmargin: 0;");
            println(stringbuffer, "}");
            // body.JdgDefBody is written after .JdgDefBody and is more specific, so body elements
            // with the class get margin 2 while other elements with it keep margin 0.
            println(stringbuffer, "body.JdgDefBody {");
            println(stringbuffer, "\tmargin: 2;");
            println(stringbuffer, "}");
            println(stringbuffer, ".JdgDef {");
            println(stringbuffer, "\tcolor:", atheme.getColor("Text").getName(), ";");
            printfont(stringbuffer, atheme.getFont("Font"));
            println(stringbuffer, "}");
            // Banner body scrollbar colours reuse the Scroll.* keys. Dark shadow and face are both
            // Scroll.Background, highlight and shadow are both Scroll.Border, and only the track
            // uses Portal.Header.Background.
            println(stringbuffer, "body.Portal_Banner {");
            printbg(stringbuffer, atheme, resourceURI, "Portal.Banner.Background");
            println(stringbuffer, "\tcolor:", atheme.getColor("Portal.Banner.Text").getName(), ";");
            println(stringbuffer, "\tmargin: 0;");
            println(stringbuffer, "\tscrollbar-arrow-color:", atheme.getColor("Scroll.Arrow").getName(), ";");
            println(stringbuffer, "\tscrollbar-darkshadow-color:", atheme.getColor("Scroll.Background").getName(), ";");
            println(stringbuffer, "\tscrollbar-face-color:", atheme.getColor("Scroll.Background").getName(), ";");
            println(stringbuffer, "\tscrollbar-highlight-color:", atheme.getColor("Scroll.Border").getName(), ";");
            println(stringbuffer, "\tscrollbar-shadow-color:", atheme.getColor("Scroll.Border").getName(), ";");
            println(stringbuffer, "\tscrollbar-track-color:", atheme.getColor("Portal.Header.Background").getName(), ";");
            println(stringbuffer, "}");
            // Emits body.Portal_Starter_0 through body.Portal_Starter_3. For each i, both the
            // background and the scrollbar track read Portal.Starter.<i>.Background; for example,
            // i = 2 reads Portal.Starter.2.Background.
            for (int i = 0; i < 4; i++) {
                println(stringbuffer, "body.Portal_Starter_" + i + " {");
                println(stringbuffer, "\tbackground-color:", atheme.getColor("Portal.Starter." + i + ".Background").getName(), ";");
                println(stringbuffer, "\tmargin: 0;");
                println(stringbuffer, "\tscrollbar-arrow-color:", atheme.getColor("Scroll.Arrow").getName(), ";");
                println(stringbuffer, "\tscrollbar-darkshadow-color:", atheme.getColor("Scroll.Background").getName(), ";");
                println(stringbuffer, "\tscrollbar-face-color:", atheme.getColor("Scroll.Background").getName(), ";");
                println(stringbuffer, "\tscrollbar-highlight-color:", atheme.getColor("Scroll.Border").getName(), ";");
                println(stringbuffer, "\tscrollbar-shadow-color:", atheme.getColor("Scroll.Border").getName(), ";");
                println(stringbuffer, "\tscrollbar-track-color:", atheme.getColor("Portal.Starter." + i + ".Background").getName(), ";");
                println(stringbuffer, "}");
            }
            // Portlet title bar cells zero their margin and padding. printbg may emit an image
            // instead of a colour for Portal.TitleBar.Background.
            println(stringbuffer, "td.PortletTitleBar {");
            printbg(stringbuffer, atheme, resourceURI, "Portal.TitleBar.Background");
            println(stringbuffer, "\tcolor:", atheme.getColor("Portal.TitleBar.Text").getName(), ";");
            printfont(stringbuffer, atheme.getFont("Portal.TitleBar.Font"));
            println(stringbuffer, "\tmargin: 0;");
            println(stringbuffer, "\tpadding: 0;");
            println(stringbuffer, "}");
            // Selects and inputs inside the portlet title bar share its text colour and font. They
            // take Portal.TitleBar.Combo.Background and have no right border.
            println(stringbuffer, "select.PortletTitleBar, input.PortletTitleBar {");
            println(stringbuffer, "   border-right-width: 0;");
            println(stringbuffer, "\tbackground-color:", atheme.getColor("Portal.TitleBar.Combo.Background").getName(), ";");
            println(stringbuffer, "\tcolor:", atheme.getColor("Portal.TitleBar.Text").getName(), ";");
            printfont(stringbuffer, atheme.getFont("Portal.TitleBar.Font"));
            println(stringbuffer, "}");
            println(stringbuffer, "table.TBCombo {");
            println(stringbuffer, "   border-width: 1px;");
            println(stringbuffer, "   border-style: solid;");
            println(stringbuffer, "   border-color: ", atheme.getColor("TextField.Border").getName(), ";");
            println(stringbuffer, "}");
            // TBCombo pairs with TBComboH. The plain cell's border colour equals its own
            // background (Portal.TitleBar.Menu.Background), so the frame is not distinguishable
            // from the fill. The highlighted cell uses an outset border in the Background colour,
            // plus the Menu.Highlight font and colours. Both keep 2px left and 16px right padding.
            println(stringbuffer, "td.TBCombo {");
            println(stringbuffer, "   border-width: 1px;");
            println(stringbuffer, "   border-style: solid;");
            println(stringbuffer, "   border-color: ", atheme.getColor("Portal.TitleBar.Menu.Background").getName(), ";");
            printfont(stringbuffer, atheme.getFont("Portal.TitleBar.Menu.Font"));
            println(stringbuffer, "   color:", atheme.getColor("Portal.TitleBar.Menu.Text").getName(), ";");
            println(stringbuffer, "   background-color:", atheme.getColor("Portal.TitleBar.Menu.Background").getName(), ";");
            println(stringbuffer, "   padding-left: 2px;");
            println(stringbuffer, "   padding-right: 16px;");
            println(stringbuffer, "}");
            println(stringbuffer, "td.TBComboH {");
            println(stringbuffer, "   border-width: 1px;");
            println(stringbuffer, "   border-style: outset;");
            println(stringbuffer, "   border-color: ", atheme.getColor("Background").getName(), ";");
            printfont(stringbuffer, atheme.getFont("Portal.TitleBar.Menu.Highlight.Font"));
            println(stringbuffer, "   color:", atheme.getColor("Portal.TitleBar.Menu.Highlight.Text").getName(), ";");
            println(stringbuffer, "   background-color:", atheme.getColor("Portal.TitleBar.Menu.Highlight.Background").getName(), ";");
            println(stringbuffer, "   padding-left: 2px;");
            println(stringbuffer, "   padding-right: 16px;");
            println(stringbuffer, "}");
            // The homelet rules mirror the portlet title-bar rules above, using Homelet.* keys in
            // place of Portal.*. A change to one set does not affect the other.
            println(stringbuffer, "td.HomeletTitleBar {");
            printbg(stringbuffer, atheme, resourceURI, "Homelet.TitleBar.Background");
            println(stringbuffer, "\tcolor:", atheme.getColor("Homelet.TitleBar.Text").getName(), ";");
            printfont(stringbuffer, atheme.getFont("Homelet.TitleBar.Font"));
            println(stringbuffer, "\tmargin: 0;");
            println(stringbuffer, "\tpadding: 0;");
            println(stringbuffer, "}");
            println(stringbuffer, "select.HomeletTitleBar, input.HomeletTitleBar {");
            println(stringbuffer, "   border-right-width: 0;");
            println(stringbuffer, "   background-color:", atheme.getColor("Homelet.TitleBar.Combo.Background").getName(), ";");
            println(stringbuffer, "   color:", atheme.getColor("Homelet.TitleBar.Text").getName(), ";");
            printfont(stringbuffer, atheme.getFont("Homelet.TitleBar.Font"));
            println(stringbuffer, "}");
            println(stringbuffer, "table.HBCombo {");
            println(stringbuffer, "   border-width: 1px;");
            println(stringbuffer, "   border-style: solid;");
            println(stringbuffer, "   border-color: ", atheme.getColor("TextField.Border").getName(), ";");
            println(stringbuffer, "}");
            println(stringbuffer, "td.HBCombo {");
            println(stringbuffer, "   border-width: 1px;");
            println(stringbuffer, "   border-style: solid;");
            println(stringbuffer, "   border-color: ", atheme.getColor("Homelet.TitleBar.Menu.Background").getName(), ";");
            printfont(stringbuffer, atheme.getFont("Homelet.TitleBar.Menu.Font"));
            println(stringbuffer, "   color:", atheme.getColor("Homelet.TitleBar.Menu.Text").getName(), ";");
            println(stringbuffer, "   background-color:", atheme.getColor("Homelet.TitleBar.Menu.Background").getName(), ";");
            println(stringbuffer, "   padding-left: 2px;");
            println(stringbuffer, "   padding-right: 16px;");
            println(stringbuffer, "}");
            println(stringbuffer, "td.HBComboH {");
            println(stringbuffer, "   border-width: 1px;");
            println(stringbuffer, "   border-style: outset;");
            println(stringbuffer, "   border-color: ", atheme.getColor("Background").getName(), ";");
            printfont(stringbuffer, atheme.getFont("Homelet.TitleBar.Menu.Highlight.Font"));
            println(stringbuffer, "   color:", atheme.getColor("Homelet.TitleBar.Menu.Highlight.Text").getName(), ";");
            println(stringbuffer, "   background-color:", atheme.getColor("Homelet.TitleBar.Menu.Highlight.Background").getName(), ";");
            println(stringbuffer, "   padding-left: 2px;");
            println(stringbuffer, "   padding-right: 16px;");
            println(stringbuffer, "}");
            println(stringbuffer, "table.MessageArea {");
            printbg(stringbuffer, atheme, resourceURI, "Portal.MessageArea.Background");
            println(stringbuffer, "\tcolor:", atheme.getColor("Portal.MessageArea.Text").getName(), ";");
            printfont(stringbuffer, atheme.getFont("Portal.MessageArea.Font"));
            // The comparison is on the colour's name string. An exact "#000000" therefore writes
            // no border lines, while any other name, including another spelling of black such as
            // "black", gets a 2px solid border in that colour.
            if (!(atheme.getColor("Portal.MessageArea.BorderColor").getName() == "#000000")) {
                println(stringbuffer, "\tborder-width: 2px;");
                println(stringbuffer, "\tborder-style: solid;");
                println(stringbuffer, "\tborder-color: ", atheme.getColor("Portal.MessageArea.BorderColor").getName(), ";");
            }
            println(stringbuffer, "}");
            // body.Browser and body.StdFrame differ only in their background key (Tree.Background
            // versus Background), and both remove the body margin.
            println(stringbuffer, "body.Browser {");
            printbg(stringbuffer, atheme, resourceURI, "Tree.Background");
            println(stringbuffer, "\tmargin: 0;");
            println(stringbuffer, "}");
            println(stringbuffer, "body.StdFrame {");
            printbg(stringbuffer, atheme, resourceURI, "Background");
            println(stringbuffer, "\tmargin: 0;");
            println(stringbuffer, "}");
            // The font is always written. Colours, the 1px solid border and the padding follow
            // only when oldNetscape is false, so for those older browsers the rule sets nothing
            // but the font.
            println(stringbuffer, ".textfield {");
            printfont(stringbuffer, atheme.getFont("TextField.Font"));
            if (!oldNetscape) {
                println(stringbuffer, "\tbackground-color:", atheme.getColor("TextField.Background").getName(), ";");
                println(stringbuffer, "\tcolor:", atheme.getColor("TextField.Text").getName(), ";");
                println(stringbuffer, "\tborder-width: 1px;");
                println(stringbuffer, "\tborder-style: solid;");
                println(stringbuffer, "\tborder-color: ", atheme.getColor("TextField.Border").getName(), ";");
                println(stringbuffer, "\tpadding: 1px;");
            }
            println(stringbuffer, "}");
            // .inputcell and .inputcellfocus describe one cell in two states. Unfocused, it is
            // transparent with no border and 1px padding. Focused, it has the field background and
            // a 1px border with 0 padding. Because 1px border plus 0 padding equals 0 border plus
            // 1px padding, the outer size stays the same when focus changes.
            println(stringbuffer, ".inputcell {");
            printfont(stringbuffer, atheme.getFont("TextField.Font"));
            println(stringbuffer, "\tbackground-color:transparent;");
            println(stringbuffer, "\tcolor:", atheme.getColor("TextField.Text").getName(), ";");
            println(stringbuffer, "\tborder-width: 0px;");
            println(stringbuffer, "\tpadding: 1px;");
            println(stringbuffer, "}");

            println(stringbuffer, ".inputcellfocus {");
            printfont(stringbuffer, atheme.getFont("TextField.Font"));
            println(stringbuffer, "\tbackground-color:", atheme.getColor("TextField.Background").getName(), ";");
            println(stringbuffer, "\tcolor:", atheme.getColor("TextField.Text").getName(), ";");
            println(stringbuffer, "\tborder-width: 1px;");
            println(stringbuffer, "\tborder-style: solid;");
            println(stringbuffer, "\tborder-color: ", atheme.getColor("TextField.Border").getName(), ";");
            println(stringbuffer, "\tpadding: 0px;");
            println(stringbuffer, "}");

            // border-right-width 0 is written after border-width 1px, so in CSS it overrides the
            // right side only; the input is framed on three sides.
            println(stringbuffer, "input.Combo {");
            printfont(stringbuffer, atheme.getFont("TextField.Font"));
            println(stringbuffer, "\tbackground-color:", atheme.getColor("TextField.Background").getName(), ";");
            println(stringbuffer, "\tcolor:", atheme.getColor("TextField.Text").getName(), ";");
            println(stringbuffer, "\tborder-width: 1px;");
            println(stringbuffer, "\tborder-right-width: 0;");
            println(stringbuffer, "\tborder-style: solid;");
            println(stringbuffer, "\tborder-color: ", atheme.getColor("TextField.Border").getName(), ";");
            println(stringbuffer, "\tpadding: 1px;");
            println(stringbuffer, "}");
            println(stringbuffer, "table.Combo {");
            println(stringbuffer, "\tborder-width: 1px;");
            println(stringbuffer, "\tborder-style: solid;");
            println(stringbuffer, "\tborder-color: ", atheme.getColor("TextField.Border").getName(), ";");
            println(stringbuffer, "}");
            // td.Combo writes only the font and padding; it sets no colour or border of its own.
            println(stringbuffer, "td.Combo {");
            printfont(stringbuffer, atheme.getFont("TextField.Font"));
            println(stringbuffer, "\tpadding-left: 2px;");
            println(stringbuffer, "\tpadding-right: 16px;");
            println(stringbuffer, "}");
            // The highlighted option uses fixed white text on #0a246a whatever the theme, unlike
            // td.Combo, which takes only the font from the theme.
            println(stringbuffer, "td.ComboH {");
            printfont(stringbuffer, atheme.getFont("TextField.Font"));
            println(stringbuffer, "\tcolor:white;");
            println(stringbuffer, "\tbackground-style:solid;");
            println(stringbuffer, "\tbackground-color:#0a246a;");
            println(stringbuffer, "\tpadding-left: 2px;");
            println(stringbuffer, "\tpadding-right: 16px;");
            println(stringbuffer, "}");
            // Follows the same oldNetscape rule as .textfield: for those browsers, only the font
            // is written.
            println(stringbuffer, "textarea.MVCombo {");
            printfont(stringbuffer, atheme.getFont("TextField.Font"));
            if (!oldNetscape) {
                println(stringbuffer, "\tbackground-color:", atheme.getColor("TextField.Background").getName(), ";");
                println(stringbuffer, "\tcolor:", atheme.getColor("TextField.Text").getName(), ";");
                println(stringbuffer, "\tborder-width: 1px;");
                println(stringbuffer, "\tborder-style: solid;");
                println(stringbuffer, "\tborder-color: ", atheme.getColor("TextField.Border").getName(), ";");
                println(stringbuffer, "\tpadding: 1px;");
            }
            println(stringbuffer, "}");

            println(stringbuffer, "table.MVCombo {");
            println(stringbuffer, "\tborder-width: 1px;");
            println(stringbuffer, "\tborder-style: solid;");
            println(stringbuffer, "\tborder-color: ", atheme.getColor("TextField.Border").getName(), ";");
            println(stringbuffer, "}");
            // td.MVCombo has a 1px solid border whose colour printbrdrbgclr derives from the
            // Background key. It is white when Background is an image skin, and otherwise the flat
            // skin colour or the theme colour.
            println(stringbuffer, "td.MVCombo {");
            printfont(stringbuffer, atheme.getFont("TextField.Font"));
            println(stringbuffer, "\tborder-width: 1px;");
            println(stringbuffer, "\tborder-style: solid;");
            printbrdrbgclr(stringbuffer, atheme, resourceURI, "Background");
            println(stringbuffer, "\tpadding-left: 2px;");
            println(stringbuffer, "\tpadding-right: 16px;");
            println(stringbuffer, "}");

            // The highlighted MVCombo cell uses the same fixed #0a246a for background and border,
            // so the border blends with the fill. It keeps the same 1px border width as
            // td.MVCombo.
            println(stringbuffer, "td.MVComboH {");
            printfont(stringbuffer, atheme.getFont("TextField.Font"));
            println(stringbuffer, "\tcolor:white;");
            println(stringbuffer, "\tbackground-style:solid;");
            println(stringbuffer, "\tbackground-color:#0a246a;");
            println(stringbuffer, "\tborder-width: 1px;");
            println(stringbuffer, "\tborder-style: solid;");
            println(stringbuffer, "\tborder-color:#0a246a;");
            println(stringbuffer, "\tpadding-left: 2px;");
            println(stringbuffer, "\tpadding-right: 16px;");
            println(stringbuffer, "}");
            // Banner
            println(stringbuffer, "td.Banner {");
            printfont(stringbuffer, atheme.getFont("Banner.Font"));
            println(stringbuffer, "\tcolor:", atheme.getColor("Banner.Text").getName(), ";");
            println(stringbuffer, "}");
            // Toolbar images in tables use pointerCursor, which is hand or pointer depending on
            // browser type.
            println(stringbuffer, "img.TableToolbar {");
            println(stringbuffer, "\tcursor: ", pointerCursor, ";");
            println(stringbuffer, "}");
            // InsideFrame gets a 2-unit solid border in the Text colour over the Background skin
            // or colour. PackedFrame, next, sets only a background, taken from Packed.Background.
            println(stringbuffer, "table.InsideFrame {");
            printbg(stringbuffer, atheme, resourceURI, "Background");
            println(stringbuffer, "\tborder-style: solid;");
            println(stringbuffer, "\tborder-color: ", atheme.getColor("Text").getName(), ";");
            println(stringbuffer, "\tborder-width: 2;");
            println(stringbuffer, "}");
            println(stringbuffer, "table.PackedFrame {");
            printbg(stringbuffer, atheme, resourceURI, "Packed.Background");
            println(stringbuffer, "}");
            println(stringbuffer, "table.WebPart {"); // Adding margin between WebPart
            println(stringbuffer, "\tmargin: 4;");
            println(stringbuffer, "}");
            // td.WebPartContent is written only when the WebPartFrame.Border skin is a
            // CATSkinFlat; any other skin, or none, leaves the class without a rule in this sheet.
            // The width comes from getBorderWidth through the int overload and is written with no
            // unit, e.g. 1 gives "border-width: 1;".
            com.quavanex.catjdialog.theme.CATSkin catskin = atheme.getSkin("WebPartFrame.Border");
            if (catskin is CATSkinFlat) {
                println(stringbuffer, "td.WebPartContent {");
                println(stringbuffer, "\tborder-style: solid;");
                println(stringbuffer, "\tborder-color: ", ((CATSkinFlat)catskin).getBorderColor().getName(), ";");
                println(stringbuffer, "\tborder-width: ", ((CATSkinFlat)catskin).getBorderWidth(), ";");
                println(stringbuffer, "}");
            }
            // Same test for the title skin. td.WebPartTitle additionally takes its text colour and
            // font from the WebPartFrame.Title keys.
            catskin = atheme.getSkin("WebPartFrame.Title");
            if (catskin is CATSkinFlat) {
                println(stringbuffer, "td.WebPartTitle {");
                println(stringbuffer, "\tborder-style: solid;");
                println(stringbuffer, "\tborder-color: ", ((CATSkinFlat)catskin).getBorderColor().getName(), ";");
                println(stringbuffer, "\tborder-width: ", ((CATSkinFlat)catskin).getBorderWidth(), ";");
                println(stringbuffer, "\tcolor:", atheme.getColor("WebPartFrame.Title").getName(), ";");
                printfont(stringbuffer, atheme.getFont("WebPartFrame.Title.Font"));
                println(stringbuffer, "}");
            }
            // Wizard
            println(stringbuffer, "table.Wizard {");
            println(stringbuffer, "\tborder-style: solid;");
            println(stringbuffer, "\tborder-color: ", atheme.getColor("Wizard.Text").getName(), ";");
            println(stringbuffer, "\tborder-width: 2;");
            println(stringbuffer, "\tmargin: 0;");
            println(stringbuffer, "}");
            println(stringbuffer, "td.Wizard {");
            println(stringbuffer, "\tborder-style: solid;");
            println(stringbuffer, "\tborder-color: ", atheme.getColor("Wizard.Text").getName(), ";");
            println(stringbuffer, "\tborder-width: 2;");
            println(stringbuffer, "\tmargin: 0;");
            println(stringbuffer, "}");

            // Each border side comes from a different key. The top uses Table.Header.BorderBottom
            // and the bottom uses Table.Header.Background.
            println(stringbuffer, "table.Table {");
            println(stringbuffer, "\tborder-style: solid;");
            println(stringbuffer, "\tborder-bottom-color: ", atheme.getColor("Table.Header.Background").getName(), ";");
            println(stringbuffer, "\tborder-left-color: ", atheme.getColor("Table.BorderRight").getName(), ";"); // Left & right inverted
            println(stringbuffer, "\tborder-right-color: ", atheme.getColor("Table.BorderLeft").getName(), ";");
            println(stringbuffer, "\tborder-top-color: ", atheme.getColor("Table.Header.BorderBottom").getName(), ";");
            println(stringbuffer, "\tborder-width: 1;");
            println(stringbuffer, "}");
            // Header cells read four separate border colour keys and use the fixed default cursor
            // and the Table.Header font. These four lines join the key's name with + before
            // calling the three-part println.
            println(stringbuffer, "td.TableHeader {");
            println(stringbuffer, "\tbackground: ", atheme.getColor("Table.Header.Background").getName(), ";");
            println(stringbuffer, "\tcolor: ", atheme.getColor("Table.Header.Text").getName(), ";");
            println(stringbuffer, "\tborder-style: solid;");
            println(stringbuffer, "\tborder-top-color: " + atheme.getColor("Table.Header.BorderTop").getName(), ";");
            println(stringbuffer, "\tborder-left-color: " + atheme.getColor("Table.Header.BorderLeft").getName(), ";");
            println(stringbuffer, "\tborder-bottom-color: " + atheme.getColor("Table.Header.BorderBottom").getName(), ";");
            println(stringbuffer, "\tborder-right-color: " + atheme.getColor("Table.Header.BorderRight").getName(), ";");
            println(stringbuffer, "\tborder-width: 1;");
            println(stringbuffer, "\tcursor: ", defaultCursor, ";");
            printfont(stringbuffer, atheme.getFont("Table.Header.Font"));
            println(stringbuffer, "}");
            println(stringbuffer, ".TableCusto {");
            println(stringbuffer, "\tbackground-color:", atheme.getColor("TextField.Background").getName(), ";");
            println(stringbuffer, "\tcolor:", atheme.getColor("TextField.Text").getName(), ";");
            println(stringbuffer, "\tborder-width: 1px;");
            println(stringbuffer, "\tborder-style: solid;");
            println(stringbuffer, "\tborder-color: ", atheme.getColor("TextField.Border").getName(), ";");
            // Table.Header.Custo.Font is looked up with a second argument of false. When that
            // lookup returns null, only size and family are written, taken from Table.Header.Font
            // with the size reduced by 2; for example, a size-10 header gives "font-size:8pt;".
            // Bold and italic are not applied in that branch.
            com.quavanex.catjdialog.theme.CATIFont catifont = atheme.getFont("Table.Header.Custo.Font", false);
            if (catifont != null) {
                printfont(stringbuffer, catifont);
            } else {
                com.quavanex.catjdialog.theme.CATIFont catifont1 = atheme.getFont("Table.Header.Font");
                println(stringbuffer, "\tfont-size:", catifont1.getSize() - 2, "pt;");
                println(stringbuffer, "\tfont-family: ", catifont1.getFamily(), ";");
            }
            println(stringbuffer, "}");
            // Sortable header links take the header text colour and font, and switch to the
            // Highlight colour on hover.
            println(stringbuffer, "a.SortableHeader {");
            println(stringbuffer, "\tcolor: ", atheme.getColor("Table.Header.Text").getName(), ";");
            printfont(stringbuffer, atheme.getFont("Table.Header.Font"));
            println(stringbuffer, "}");
            println(stringbuffer, "a.SortableHeader:hover {");
            println(stringbuffer, "\tcolor: ", atheme.getColor("Highlight").getName(), ";");
            println(stringbuffer, "}");
            // Toolbar cells use the fixed default cursor and 8px of right padding, with colours
            // and font from the Table.Toolbar keys.
            println(stringbuffer, "td.TableToolbar {");
            println(stringbuffer, "\tbackground: ", atheme.getColor("Table.Toolbar.Background").getName(), ";");
            println(stringbuffer, "\tcolor: ", atheme.getColor("Table.Toolbar.Text").getName(), ";");
            println(stringbuffer, "\tcursor: ", defaultCursor, ";");
            println(stringbuffer, "\tpadding-right: 8px;");
            printfont(stringbuffer, atheme.getFont("Table.Toolbar.Font"));
            println(stringbuffer, "}");
            // a.Roll uses a cursor file served under resourceURI, e.g.
            // <resourceURI>resources/graphic/slider.cur, and switches to Highlight on hover.
            println(stringbuffer, "a.Roll {");
            println(stringbuffer, "\tcolor: ", atheme.getColor("Table.Toolbar.Text").getName(), ";");
            printfont(stringbuffer, atheme.getFont("Table.Toolbar.Font"));
            println(stringbuffer, "\tcursor: url(", resourceURI, "resources/graphic/slider.cur);");
            println(stringbuffer, "}");
            println(stringbuffer, "a.Roll:hover {");
            println(stringbuffer, "\tcolor: ", atheme.getColor("Highlight").getName(), ";");
            println(stringbuffer, "}");
            // Five row styles, j = 0 to 4, each with a plain td.Table<j> and an alternate
            // td.Table<j>Bis; for example, j = 3 reads Table.3.Background and
            // Table.3.Bis.Background. Both variants read the same Table.<j>.Padding-left and
            // Padding-right keys. These values go through the int overload with no unit, e.g. 4
            // gives "padding-left: 4 ;".
            for (int j = 0; j < 5; j++) {
                println(stringbuffer, "td.Table" + j + " {");
                println(stringbuffer, "\tbackground: ", atheme.getColor("Table." + j + ".Background").getName(), ";");
                println(stringbuffer, "\tcolor: ", atheme.getColor("Table." + j + ".Text").getName(), ";");
                println(stringbuffer, "\tborder-style: solid;");
                println(stringbuffer, "\tborder-top-color: " + atheme.getColor("Table." + j + ".BorderTop").getName(), ";");
                println(stringbuffer, "\tborder-left-color: " + atheme.getColor("Table." + j + ".BorderLeft").getName(), ";");
                println(stringbuffer, "\tborder-bottom-color: " + atheme.getColor("Table." + j + ".BorderBottom").getName(), ";");
                println(stringbuffer, "\tborder-right-color: " + atheme.getColor("Table." + j + ".BorderRight").getName(), ";");
                println(stringbuffer, "\tborder-width: 1;");
                printfont(stringbuffer, atheme.getFont("Table." + j + ".Font"));
                println(stringbuffer, "\tpadding-left: ", atheme.getInteger("Table." + j + ".Padding-left"), " ;"); // Padding must not be set into font
                println(stringbuffer, "\tpadding-right: ", atheme.getInteger("Table." + j + ".Padding-right"), " ;");
                println(stringbuffer, "}");
                println(stringbuffer, "td.Table" + j + "Bis {");
                println(stringbuffer, "\tbackground: ", atheme.getColor("Table." + j + ".Bis.Background").getName(), ";");
                println(stringbuffer, "\tcolor: ", atheme.getColor("Table." + j + ".Bis.Text").getName(), ";");
                println(stringbuffer, "\tborder-style: solid;");
                println(stringbuffer, "\tborder-top-color: " + atheme.getColor("Table." + j + ".Bis.BorderTop").getName(), ";");
                println(stringbuffer, "\tborder-left-color: " + atheme.getColor("Table." + j + ".Bis.BorderLeft").getName(), ";");
                println(stringbuffer, "\tborder-bottom-color: " + atheme.getColor("Table." + j + ".Bis.BorderBottom").getName(), ";");
                println(stringbuffer, "\tborder-right-color: " + atheme.getColor("Table." + j + ".Bis.BorderRight").getName(), ";");
                println(stringbuffer, "\tborder-width: 1;");
                printfont(stringbuffer, atheme.getFont("Table." + j + ".Bis.Font"));
                println(stringbuffer, "\tpadding-left: ", atheme.getInteger("Table." + j + ".Padding-left"), " ;");
                println(stringbuffer, "\tpadding-right: ", atheme.getInteger("Table." + j + ".Padding-right"), " ;");
                println(stringbuffer, "}");
                // Only when oldNetscape is true: a.T<j> and a.T<j>B repeat the row's text colour
                // and font with no underline. For example, j = 0 gives a.T0 and a.T0B.
                if (oldNetscape) {
                    println(stringbuffer, "a.T" + j + " {");
                    println(stringbuffer, "\ttext-decoration: none;");
                    println(stringbuffer, "\tcolor: ", atheme.getColor("Table." + j + ".Text").getName(), ";");
                    printfont(stringbuffer, atheme.getFont("Table." + j + ".Font"));
                    println(stringbuffer, "}");
                    println(stringbuffer, "a.T" + j + "B {");
                    println(stringbuffer, "\ttext-decoration: none;");
                    println(stringbuffer, "\tcolor: ", atheme.getColor("Table." + j + ".Bis.Text").getName(), ";");
                    printfont(stringbuffer, atheme.getFont("Table." + j + ".Bis.Font"));
                    println(stringbuffer, "}");
                }
            }
            // Selected cells take Table.Highlight colours and a border in Table.Background. Their
            // padding comes from the unindexed Table.Padding-left and Table.Padding-right keys,
            // not the per-row ones.
            println(stringbuffer, "td.TableSelected {");
            println(stringbuffer, "\tbackground: ", atheme.getColor("Table.Highlight").getName(), ";");
            println(stringbuffer, "\tcolor: ", atheme.getColor("Table.Highlight.Text").getName(), ";");
            println(stringbuffer, "\tborder-style: solid;");
            println(stringbuffer, "\tborder-color: ", atheme.getColor("Table.Background").getName(), ";");
            println(stringbuffer, "\tborder-width: 1;");
            println(stringbuffer, "\tpadding-left: ", atheme.getInteger("Table.Padding-left"), " ;");
            println(stringbuffer, "\tpadding-right: ", atheme.getInteger("Table.Padding-right"), " ;");
            printfont(stringbuffer, atheme.getFont("Table.Highlight.Font"));
            println(stringbuffer, "}");
            // The tree container scrolls its own content (overflow auto) over the Tree.Background
            // skin or colour.
            println(stringbuffer, "div.Tree {");
            println(stringbuffer, "\toverflow: auto;");
            printbg(stringbuffer, atheme, resourceURI, "Tree.Background");
            println(stringbuffer, "}");
            println(stringbuffer, "table.Tree {");
            println(stringbuffer, "\tcolor: ", atheme.getColor("Tree.Text").getName(), ";");
            println(stringbuffer, "\tpadding:0; border-style: none; border-width: 0; margin: 0;");
            printfont(stringbuffer, atheme.getFont("Tree.Font"));
            println(stringbuffer, "}");
            println(stringbuffer, "td.TreeV {"); // ONLY Images are supported in "background" attribute
            println(stringbuffer, "\tbackground-position: left; background-repeat: repeat-y; vertical-align: top;");
            // The connector image path includes the theme name. For example, iThemeName "Blue"
            // gives .../resources/graphic/Theme_Blue/Tree_V.gif, so the image is looked up in a
            // per-theme folder.
            println(stringbuffer, "\tbackground-image: url(", resourceURI, "resources/graphic/Theme_" + iThemeName + "/Tree_V.gif);");
            println(stringbuffer, "\tvertical-align: top;");
            println(stringbuffer, "}");
            println(stringbuffer, "td.Tree {");
            println(stringbuffer, "\tvertical-align: top;");
            println(stringbuffer, "}");
            println(stringbuffer, "td.TreeNode {");
            println(stringbuffer, "\tcursor: ", pointerCursor, ";");
            println(stringbuffer, "\tpadding: 1px;");
            println(stringbuffer, "\tvertical-align: top;"); // Vertical align of No Logo Tree
            println(stringbuffer, "}");
            // Tree labels use the general Text colour rather than Tree.Text, with no underline and
            // with pointerCursor.
            println(stringbuffer, "span.Tree {");
            println(stringbuffer, "\ttext-decoration: none;");
            println(stringbuffer, "\tcolor: ", atheme.getColor("Text").getName(), ";");
            println(stringbuffer, "\tcursor: ", pointerCursor, ";");
            println(stringbuffer, "}");
            // Emits h1 through h4 (k = 1 to 4); h5 and h6 get no rule. The int overload of println
            // turns k into the tag number. Margin and padding are both built from the four
            // Heading<k>.Margin-* values in top, right, bottom, left order; for example, 4, 0, 2,
            // 0 gives "margin:4 0 2 0;" and "padding:4 0 2 0;".
            for (int k = 1; k < 5; k++) {
                com.quavanex.catjdialog.theme.CATIFont catifont2 = atheme.getFont("Heading" + k + ".Font");
                println(stringbuffer, "h", k, " {");
                println(stringbuffer, " color:", atheme.getColor("Heading" + k + ".Text").getName(), ";");
                println(stringbuffer, " margin:", atheme.getInteger("Heading" + k + ".Margin-top") + " " + atheme.getInteger("Heading" + k + ".Margin-right") + " " + atheme.getInteger("Heading" + k + ".Margin-bottom") + " " + atheme.getInteger("Heading" + k + ".Margin-left"), ";");
                println(stringbuffer, " padding:", atheme.getInteger("Heading" + k + ".Margin-top") + " " + atheme.getInteger("Heading" + k + ".Margin-right") + " " + atheme.getInteger("Heading" + k + ".Margin-bottom") + " " + atheme.getInteger("Heading" + k + ".Margin-left"), ";");
                printfont(stringbuffer, catifont2);
                println(stringbuffer, "}");
            }
            // Dialog frame titles reuse the Heading1 colour and font, so a theme change to h1 also
            // changes them.
            println(stringbuffer, "td.DialogFrameTitle {");
            println(stringbuffer, " color:", atheme.getColor("Heading1.Text").getName(), ";");
            printfont(stringbuffer, atheme.getFont("Heading1.Font"));
            println(stringbuffer, "}");
            println(stringbuffer, "table.Toolbar { background:none; }");
            println(stringbuffer, "td.Toolbar {");
            println(stringbuffer, "\tcursor: ", pointerCursor, ";");
            println(stringbuffer, "}");
            // The tooltip styles are fixed and not themed: a #FFFFE1 fill, a 1px black border, and
            // 8pt text in the font family named "tooltip".
            println(stringbuffer, "div.Tooltip {");
            println(stringbuffer, "\tbackground: #FFFFE1;");
            println(stringbuffer, "\tborder: 1px solid black;");
            println(stringbuffer, "\tfont-family: tooltip;");
            println(stringbuffer, "\tfont-size: 8pt;");
            println(stringbuffer, "}");
            println(stringbuffer, "table.JdgTooltip {");
            println(stringbuffer, "\tfont-family: tooltip;");
            println(stringbuffer, "\tfont-size: 8pt;");
            println(stringbuffer, "}");
            // Popup menus take Menu.Background on both the div and each tr.Menu row. Disabled rows
            // change only the text colour, and highlighted rows change only the background.
            println(stringbuffer, "div.PopupMenu {");
            println(stringbuffer, "\tbackground:", atheme.getColor("Menu.Background").getName(), ";");
            println(stringbuffer, "\tz-index: 0;");
            println(stringbuffer, "\tborder-style: outset;");
            println(stringbuffer, "\tborder-width: 1;");
            println(stringbuffer, "}");
            println(stringbuffer, "table.Menu {");
            printfont(stringbuffer, atheme.getFont("Menu.Font"));
            println(stringbuffer, "\tmargin: 2px;");
            println(stringbuffer, "\tcursor: default;");
            println(stringbuffer, "}");
            println(stringbuffer, "tr.Menu {");
            println(stringbuffer, "\tbackground:", atheme.getColor("Menu.Background").getName(), ";");
            println(stringbuffer, "\tpadding-right: 16px;");
            println(stringbuffer, "\tpadding-left: 8px;");
            println(stringbuffer, "}");
            println(stringbuffer, "tr.MenuDisabled {");
            println(stringbuffer, "\tcolor:", atheme.getColor("Menu.Disabled").getName(), ";");
            println(stringbuffer, "}");
            println(stringbuffer, "tr.MenuHighlight {");
            println(stringbuffer, "\tbackground:", atheme.getColor("Menu.Highlight").getName(), ";");
            println(stringbuffer, "}");
            println(stringbuffer, "td.Menu {");
            println(stringbuffer, "\tpadding-left : 8px;");
            println(stringbuffer, "\tpadding-right: 16px;");
            println(stringbuffer, "}");
            // Calendar.TitleBackground is used for the outer table, the title cell, and the border
            // of the nav cells. Nav cells and day-header cells can take an image skin through
            // printbg.
            println(stringbuffer, "table.Cal {");
            println(stringbuffer, "\tbackground-color: ", atheme.getColor("Calendar.TitleBackground").getName(), ";");
            println(stringbuffer, "}");
            println(stringbuffer, "table.CalMonth {");
            println(stringbuffer, "\tbackground-color: ", atheme.getColor("Calendar.MonthBackground").getName(), ";");
            println(stringbuffer, "}");
            println(stringbuffer, "td.CalTitle {");
            println(stringbuffer, "\tbackground-color: ", atheme.getColor("Calendar.TitleBackground").getName(), ";");
            printfont(stringbuffer, atheme.getFont("Calendar.Title.Font"));
            println(stringbuffer, "\tcolor:", atheme.getColor("Calendar.Title.Color").getName(), ";");
            println(stringbuffer, "}");
            println(stringbuffer, "td.CalNav {");
            printbg(stringbuffer, atheme, resourceURI, "Calendar.Nav.Background");
            printfont(stringbuffer, atheme.getFont("Calendar.Nav.Font"));
            println(stringbuffer, "\tcolor:", atheme.getColor("Calendar.Nav.Color").getName(), ";");
            println(stringbuffer, "\tcursor: ", pointerCursor, ";");
            println(stringbuffer, "\tborder-style: solid;");
            println(stringbuffer, "\tborder-color: ", atheme.getColor("Calendar.TitleBackground").getName(), ";");
            println(stringbuffer, "\tborder-width: 1;");
            println(stringbuffer, "}");
            println(stringbuffer, "td.CalDayHeader {");
            printbg(stringbuffer, atheme, resourceURI, "Calendar.DayHeader.Background");
            printfont(stringbuffer, atheme.getFont("Calendar.DayHeader.Font"));
            println(stringbuffer, "\tcolor:", atheme.getColor("Calendar.DayHeader.Color").getName(), ";");
            println(stringbuffer, "}");
            // Weekday and weekend cells differ only in their background key. Each sets its border
            // colour equal to its own background, so the 1-unit border matches the fill.
            println(stringbuffer, "td.CalDay {");
            printfont(stringbuffer, atheme.getFont("Calendar.Day.Font"));
            println(stringbuffer, "\tcolor:", atheme.getColor("Calendar.Day.Color").getName(), ";");
            println(stringbuffer, "\tbackground-color: ", atheme.getColor("Calendar.Day.Background").getName(), ";");
            println(stringbuffer, "\tborder-style: solid;");
            println(stringbuffer, "\tborder-color: ", atheme.getColor("Calendar.Day.Background").getName(), ";");
            println(stringbuffer, "\tborder-width: 1;");
            println(stringbuffer, "\tcursor: ", pointerCursor, ";");
            println(stringbuffer, "}");
            println(stringbuffer, "td.CalWEDay {");
            printfont(stringbuffer, atheme.getFont("Calendar.Day.Font"));
            println(stringbuffer, "\tcolor:", atheme.getColor("Calendar.Day.Color").getName(), ";");
            println(stringbuffer, "\tbackground-color: ", atheme.getColor("Calendar.Day.Background.WeekEnd").getName(), ";");
            println(stringbuffer, "\tborder-style: solid;");
            println(stringbuffer, "\tborder-color: ", atheme.getColor("Calendar.Day.Background.WeekEnd").getName(), ";");
            println(stringbuffer, "\tborder-width: 1;");
            println(stringbuffer, "\tcursor: ", pointerCursor, ";");
            println(stringbuffer, "}");
            // The selected day uses the Highlight background and declares no border.
            println(stringbuffer, "td.CalSelDay {");
            printfont(stringbuffer, atheme.getFont("Calendar.Day.Font"));
            println(stringbuffer, "\tcolor:", atheme.getColor("Calendar.Day.Color").getName(), ";");
            println(stringbuffer, "\tbackground-color: ", atheme.getColor("Highlight").getName(), ";");
            println(stringbuffer, "\tcursor: ", pointerCursor, ";");
            println(stringbuffer, "}");
            // Tab page content takes its background from TabPage.Background through printbg, so it
            // can be an image.
            println(stringbuffer, "td.TabPageContent {");
            printbg(stringbuffer, atheme, resourceURI, "TabPage.Background");
            println(stringbuffer, "}");
            // a.Link, a.LinkDisabled and a.Link:visited each read their own font and text colour
            // keys and all stay underlined. The disabled link has no cursor line.
            println(stringbuffer, "a.Link {");
            printfont(stringbuffer, atheme.getFont("Link.Font"));
            println(stringbuffer, "\tcolor:", atheme.getColor("Link.Text").getName(), ";");
            println(stringbuffer, "\ttext-decoration: underline;");
            println(stringbuffer, "\tcursor: ", pointerCursor, ";");
            println(stringbuffer, "}");
            println(stringbuffer, "a.LinkDisabled {");
            printfont(stringbuffer, atheme.getFont("Link.Disabled.Font"));
            println(stringbuffer, "\tcolor:", atheme.getColor("Link.Disabled.Text").getName(), ";");
            println(stringbuffer, "\ttext-decoration: underline;");
            println(stringbuffer, "}");
            println(stringbuffer, "a.Link:visited {");
            printfont(stringbuffer, atheme.getFont("Link.Visited.Font"));
            println(stringbuffer, "\tcolor:", atheme.getColor("Link.Visited.Text").getName(), ";");
            println(stringbuffer, "\ttext-decoration: underline;");
            println(stringbuffer, "\tcursor: ", pointerCursor, ";");
            println(stringbuffer, "}");
            return stringbuffer;
        }
        /// <summary>
        /// Writes the background for a theme key, chosen by the skin found under the same name. No
        /// skin, or an unrecognised skin type, gives background-color from getColor(iName). A
        /// CATSkinImage gives a background image URL under resources/graphic, and a CATSkinFlat
        /// gives its own colour. When a key has both a skin and a colour, the skin decides.
        /// </summary>
        private static void printbg(System.Text.StringBuilder s, CATTheme iTheme, string iResourceURI, string iName) {
            com.quavanex.catjdialog.theme.CATSkin catskin = iTheme.getSkin(iName);
            if (catskin == null)
                println(s, "\tbackground-color:", iTheme.getColor(iName).getName(), ";");
            else if ((catskin is CATSkinImage)) {
                string imageName = ((CATSkinImage)catskin).getImageName();
                // An image name without a dot gets ".jpg" appended, so "Wood" becomes "Wood.jpg"
                // while "Wood.gif" is kept. Any dot counts, so "v1.2/Wood" is not extended.
                if (imageName.IndexOf('.') < 0)
                    imageName = imageName + ".jpg";
                println(s, "\tbackground-image: url(", (iResourceURI + "resources/graphic/") + imageName, ");");
                // In CSS, background-attachment fixed ties the image to the viewport, so it stays
                // put while content scrolls.
                println(s, "\tbackground-attachment: fixed;");
            }
            else if ((catskin is CATSkinFlat)) {
                println(s, "\tbackground-color:", ((CATSkinFlat)catskin).getColor().getName(), ";");
            }
            else
                println(s, "\tbackground-color:", iTheme.getColor(iName).getName(), ";");
            return;
        }

        /// <summary>
        /// Uses the same skin dispatch as printbg but writes border-color. An image skin becomes
        /// white, a flat skin gives its colour, and no skin or another skin type falls back to
        /// getColor(iName). iResourceURI is not read.
        /// </summary>
        private static void printbrdrbgclr(System.Text.StringBuilder s, CATTheme iTheme, string iResourceURI, string iName) {
            com.quavanex.catjdialog.theme.CATSkin catskin = iTheme.getSkin(iName);
            if (catskin == null)
                println(s, "\tborder-color:", iTheme.getColor(iName).getName(), ";");
            else if ((catskin is CATSkinImage))
                println(s, "\tborder-color: white;");
            else if ((catskin is CATSkinFlat))
                println(s, "\tborder-color:", ((CATSkinFlat)catskin).getColor().getName(), ";");
            else
                println(s, "\tborder-color:", iTheme.getColor(iName).getName(), ";");
            return;
        }

        /// <summary>
        /// Writes the size in points and the family, then tests style bits: 1 adds bold and 2 adds
        /// italic, so 3 gives both and 0 gives neither. Other bits are ignored. The family is
        /// written as it stands, without quotes.
        /// </summary>
        private static void printfont(System.Text.StringBuilder s, com.quavanex.catjdialog.theme.CATIFont iFont) {
            println(s, "\tfont-size:", iFont.getSize(), "pt;");
            println(s, "\tfont-family: ", iFont.getFamily(), ";");
            if ((iFont.getStyle() & 1) != 0)
                println(s, "\tfont-weight: bold;");
            if ((iFont.getStyle() & 2) != 0)
                println(s, "\tfont-style: italic;");
            return;
        }

        /// <summary>
        /// Each println overload appends its pieces in order and ends with a single "\n". They
        /// write only to the buffer; nothing reaches the response until request prints the result.
        /// </summary>
        private static void println(System.Text.StringBuilder iBuffer, string iString) {
            iBuffer.Append(iString);
            iBuffer.Append("\n");
            return;
        }

        private static void println(System.Text.StringBuilder iBuffer, string iString1, string iString2) {
            iBuffer.Append(iString1);
            iBuffer.Append(iString2);
            iBuffer.Append("\n");
            return;
        }

        private static void println(System.Text.StringBuilder iBuffer, string iString1, string iString2, string iString3) {
            iBuffer.Append(iString1);
            iBuffer.Append(iString2);
            iBuffer.Append(iString3);
            iBuffer.Append("\n");
            return;
        }

        /// <summary>
        /// The number overload relies on StringBuilder.Append(int), which writes decimal digits (12
        /// becomes "12"). Callers pass font sizes, border widths, paddings and loop counters here
        /// without converting them first.
        /// </summary>
        private static void println(System.Text.StringBuilder iBuffer, string iString1, int iString2, string iString3) {
            iBuffer.Append(iString1);
            iBuffer.Append(iString2);
            iBuffer.Append(iString3);
            iBuffer.Append("\n");
            return;
        }
    }
}
