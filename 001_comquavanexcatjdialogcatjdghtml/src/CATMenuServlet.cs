/*
 * Serves popup-menu requests for HTML widgets. request passes the call to
 * CATHTMLServlet.renderPage. processRequest looks up the session's frame and the target widget,
 * with the menu context taken from the "ItemID" parameter. With a "Command" parameter it fires the
 * command and flushes the resulting scripts. Otherwise it applies any posted "Selection" and
 * writes a script that calls parent.raisePopUp with the menu as a nested JavaScript array.
 * toJsLiteral and toJsNumber filter request values before they are placed in that script.
 */
using System;
using System.Globalization;
using System.Text;
using com.quavanex.catjdialog;
using com.quavanex.catjdialog.catjdghtml;
using com.quavanex.catjdialog.catjdghtml.impl;
using com.quavanex.catjdialog.theme;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsymonitor;

namespace com.quavanex.catjdialog.catjdghtml
{
    public class CATMenuServlet : CATServlet
    {
        /// <summary>
        /// Static trace monitor; here it is used only to log session-timeout redirects.
        /// </summary>
        private static CATIMonitor _trace = CATMonitorFactory.getInstance().getMonitor("CATJDialog.CATMenuServlet");

        /// <summary>
        /// Quote character that wraps string values in the generated JavaScript array.
        /// </summary>
        private static char QUOTE = '\'';

        public override void request(string iPathInfo, CATSession iSession, CATServletRequest iRequest)
        {
            CATHTMLServlet.renderPage(this, iPathInfo, iSession, iRequest);
        }

        public virtual void processRequest(string iPath, CATSession iSession, CATServletRequest iRequest, CATHTMLDocumentWriter iWriter)
        {
            CATHTMLSessionManager iSessionMgr =
                (CATHTMLSessionManager)CATSessionManager.getSessionManager(iSession);
            CATIJdgFrame catifr =
                iSessionMgr != null ? iSessionMgr.getJdgFrame(iRequest.getParameter("JdgFrame")) : null;
            // When there is no session manager or no matching frame, the session is treated as
            // timed out. The page's onLoad redirects the top window to the logout servlet, and
            // processing stops.
            if (catifr == null)
            {
                String logoutUrl = CATLogoutServlet.getUrlToLogoutServlet(iSession, false, null, null, 1);
                _trace.traceText("Session timeouted. Redirect to :" + logoutUrl);
                iWriter.includeScript("CATJDialog.js");
                iWriter.addBodyEventHandler("onLoad", "Jdg_redirect('" + logoutUrl + "',top);", false);
                return;
            }
            CATJdgFrameImpl catjdgframeimpl = CATJdgFrameImpl.getRequestHiddenFrame(catifr);

            String formName = iRequest.getParameter("JdgForm");
            CATDialog catdialog = iSessionMgr.getComponent(iRequest.getParameter("Widget"));
            // The widget's "html" extension must implement CATIWidgetMenuSupport and, below, the
            // dialog must be a CATIMenuProvider; otherwise the casts throw.
            CATIWidgetMenuSupport catiwidgetmenusupport = (CATIWidgetMenuSupport)catdialog.getExtension("html");
            String itemId = iRequest.getParameter("ItemID");
            Object menuContext = catiwidgetmenusupport.getMenuContext(catdialog, itemId);
            CATIMenuProvider catimenuprovider = (CATIMenuProvider) catdialog;
            String command = iRequest.getParameter("Command");
            if (command != null)
            {
                // Command dispatch is bracketed by the before- and end-of-event calls so the
                // session processes events around it.
                CATPrivate.fireBeforeEventProcessing(iSession, null);
                // A provider that implements CATIMenuFirer handles the command directly. Any other
                // provider receives its menu notification, filled with the context and command,
                // through sendNotification.
                if (catimenuprovider is CATIMenuFirer)
                    ((CATIMenuFirer) catimenuprovider)._internalFireCommand(menuContext, command);
                else
                {
                    CATMenuNotification catmenunotification = catimenuprovider.getMenuNotification();
                    catmenunotification.set(menuContext, command);
                    catdialog.sendNotification(catmenunotification);
                }
                CATPrivate.fireEndOfEventProcessing(iSession);
                iWriter.includeScript("CATJDialog.js");
                // Scripts produced while the command ran are written into the response through the
                // frame's request hidden frame.
                iSessionMgr.flushScripts(catjdgframeimpl, iWriter);
            }
            else
            { string selection;
                selection = iRequest.getParameter("Selection");
                if (selection != null)
                {
                    CATNotificationList notificationList = new CATNotificationList();
                    ((CATHTMLWidgetRenderer)catiwidgetmenusupport).translateMessage(notificationList, catdialog, selection, "Selection");
                    notificationList.flush();
                    CATPrivate.fireEndOfEventProcessing(iSession);
                }
                CATMenuModel menu = catimenuprovider.getMenu(menuContext);
                // A null menu writes no script, so no popup opens.
                if (menu != null)
                {
                    String x = iRequest.getParameter("x");
                    String y = iRequest.getParameter("y");
                    iWriter.write("<script language=Javascript>\n");
                    String htmlName = CATHTMLSessionManager.getHTMLName(catdialog);
                    String menuArray = renderMenuAsJSArray(menu, null, menuContext, iSessionMgr, null);
                    String themeName = CATTheme.getThemeName(catdialog);
                    // The expand icon comes from the widget's theme folder, for example
                    // "Theme_<name>/PopupExpand.gif".
                    iWriter.write("  parent.popupExpandIcon = '" + iSessionMgr.getIconURI("Theme_" + themeName + "/PopupExpand.gif") + "';\n");
                    iWriter.write("  var menuArray = " + menuArray + ";\n");
                    // The form name and item ID go through toJsLiteral, and x and y through
                    // toJsNumber, before being placed in the script.
                    iWriter.write("  parent.raisePopUp('" + htmlName + "', '" + toJsLiteral(formName) + "', '" + toJsLiteral(itemId) + "', menuArray, parent, " + toJsNumber(x) + ", " + toJsNumber(y) + ");\n");
                    iWriter.write("</script>\n");
                }
            }
            }

        private static String toJsLiteral(String s)
        {
            if (s == null)
                return "null";
            StringBuilder sb = new StringBuilder();
            foreach (char ch in s)
            {
                if (char.IsLetterOrDigit(ch) || ch == '_' || ch == '-' || ch == '.' || ch == '@' || ch == ' ')
                    sb.Append(ch);
                else
                    sb.Append("\\u").Append(((int)ch).ToString("x4"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns the trimmed text if it parses as an invariant-culture number, and "null"
        /// otherwise. For example, " 12.5 " becomes "12.5" and "abc" becomes "null".
        /// </summary>
        private static String toJsNumber(String s)
        {
            double d;
            return s != null && double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? s.Trim() : "null";
        }

        /// <summary>
        /// Builds a JavaScript array literal for the items under itemID, where null means the top
        /// level. A separator becomes 0. Every other item becomes [kind,'label',icon,'id',extra],
        /// where kind is 2 for a submenu, 3 for disabled and 1 for enabled. Extra is a nested array
        /// for a submenu, or a script when iScriptRenderer is given. For example, item A without an
        /// icon followed by a separator gives [[1,'A',null,'A'],0].
        /// </summary>
        public static String renderMenuAsJSArray(CATMenuModel menu, String itemID, object context, CATHTMLSessionManager iSessionMgr, CATHTMLUtilities.ScriptRenderer iScriptRenderer)
        {
            CATMenuModelDisabledEx catmenumodeldisabledex = null;
            if (menu is CATMenuModelDisabledEx)
                catmenumodeldisabledex = (CATMenuModelDisabledEx) menu;
            StringBuilder stringbuffer = new StringBuilder();
            stringbuffer.Append('[');
            bool first = true;
            java.util.Enumeration enumeration = menu.getItems(itemID, context);
            // A null enumeration produces an empty array "[]".
            while (enumeration != null && enumeration.hasMoreElements())
            {
                if (first)
                    first = false;
                else
                    stringbuffer.Append(',');
                String item = (String)enumeration.nextElement();
                if (item.Equals("$$$separator$$$"))
                    stringbuffer.Append('0');
                else
                {
                    stringbuffer.Append('[');
                    bool disabled = (catmenumodeldisabledex != null && catmenumodeldisabledex.isDisabled(item, null));
                    bool subMenu = menu.isSubMenu(item, context);
                    String icon = menu.getItemIcon(item, context);
                    String label = menu.getItemLabel(item, context);
                    // The submenu check comes first, so a disabled item that has a submenu is
                    // still written as kind 2.
                    if (subMenu)
                        stringbuffer.Append('2');
                    else if (disabled)
                        stringbuffer.Append('3');
                    else
                        stringbuffer.Append('1');
                    stringbuffer.Append(',');
                    stringbuffer.Append(QUOTE);
                    stringbuffer.Append(CATHTMLUtilities.encodeAsJsString(label));
                    stringbuffer.Append(QUOTE);
                    if (icon == null)
                        stringbuffer.Append(",null");
                    else
                    {
                        stringbuffer.Append(',');
                        stringbuffer.Append(QUOTE);
                        // Icon URIs are added without JS-string encoding, unlike the label and
                        // item ID.
                        stringbuffer.Append(iSessionMgr.getIconURI(icon));
                        stringbuffer.Append(QUOTE);
                    }
                    stringbuffer.Append(',');
                    stringbuffer.Append(QUOTE);
                    stringbuffer.Append(CATHTMLUtilities.encodeAsJsString(item));
                    stringbuffer.Append(QUOTE);
                    if (subMenu)
                    {
                        stringbuffer.Append(',');
                        // Recurses with the item as the parent ID, so each nesting level becomes
                        // its own inner array.
                        stringbuffer.Append(renderMenuAsJSArray(menu, item, context, iSessionMgr, iScriptRenderer));
                    }
                    else if (!disabled && iScriptRenderer != null)
                    {
                        stringbuffer.Append(',');
                        stringbuffer.Append("&quot;");
                        stringbuffer.Append(iScriptRenderer.getScript(item));
                        stringbuffer.Append("&quot;");
                    }
                    stringbuffer.Append(']');
                }
            }
            stringbuffer.Append(']');
            return stringbuffer.ToString();
        }

    }
}
