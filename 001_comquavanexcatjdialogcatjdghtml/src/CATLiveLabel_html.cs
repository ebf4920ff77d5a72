/*
 * Renders a live label's title. When the label has a key and the named server reports
 * CATSERVER_UP, it loads a table-cell renderer by class name, publishes the title, the key and a
 * flag as session properties, and delegates rendering to that renderer. In every other case it
 * writes the HTML-encoded title. computeSize measures the title with the theme's base font only.
 */
using System;
using com.quavanex.catjdialog;
using com.quavanex.catjdialog.catjdghtml;
using com.quavanex.catjdialog.theme;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsymonitor;

namespace com.quavanex.catjdialog.catjdghtml
{
	/// <summary>
	/// Equivalent of the orginal java class ..\CATJdgHTML\classes\CATLiveLabel_html.java
	/// </summary>

	public  class CATLiveLabel_html : CATHTMLWidgetRenderer
	{
		public override void render(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, CATDialog iDialog, CATRect iPosition)
		{
			CATLiveLabel label = (CATLiveLabel)iDialog;
			// Registers the renderer for title-change callbacks, as for plain labels.
			label.addCallback(CATPrivate._refreshTitle, iRenderer, "onInternalChange", null);
			string name = iRenderer.getName(label);
			string key = label.getKey();
			// A label without a title writes nothing, not even through the delegated renderer.
			if(label.hasTitle())
			{
				CATServer Cmyserver = CATServerManager.getServer(iDialog.getSession().getEnv(), "CMYServicesSAStarter");
				// All three conditions must hold to delegate: a non-null key, a server found, and
				// its status equal to CATSERVER_UP.
				if(key != null && Cmyserver != null && Cmyserver.getServerStatus() == CATServer.CATSERVER_UP)
				{
					try
					{
						CATHTMLWidgetRenderer treecellrenderer = (CATHTMLWidgetRenderer)java.lang.Class.forName("com.quavanex.enovcollaborationui.enovwdgcollaboration.html.ENOVTableCellRenderer").newInstance();
						// The session properties are set before render runs, so the delegated
						// renderer can read the title and key from the session.
						iDialog.getSession().setProperty("ENOVCOLLABORATION.CURRENT_NAME_TO_RENDER", label.getTitle());
						iDialog.getSession().setProperty("ENOVCOLLABORATION.CURRENT_KEY", key);
						iDialog.getSession().setProperty("ENOVCOLLABORATION.ISALIVENAME", new java.lang.Boolean(true));
						treecellrenderer.render(iRenderer, iDocumentWriter, iDialog, iPosition);
					}
					catch(java.lang.ClassNotFoundException e)
					{
						// On a load or instantiation failure, the stack trace is printed and
						// nothing is written for this label.
						e.printStackTrace();
					}
					catch(java.lang.IllegalAccessException e)
					{
						e.printStackTrace();
					}
					catch(java.lang.InstantiationException e)
					{
						e.printStackTrace();
					}
				} else 
				{
					string title = label.getTitle();
					title = CATHTMLDocumentWriter.encodeAsHTML(title, true);
					iDocumentWriter.write(title);
				}
			}
		}

		public override void translateMessage(CATNotificationList iNotifications, CATDialog iDialog, string iMessage, string iMessageEx)
		{
		}

		public override CATSize computeSize(CATDialog iDialog)
		{
			CATLiveLabel label = (CATLiveLabel) iDialog;
			CATSize size = new CATSize(0, 0);
			CATTheme theme = CATHTMLTheme.getTheme(iDialog);
			if(label.hasTitle())
			{
				// The level is ignored and the plain "Font" is always used; no image is counted.
				CATIFont font = theme.getFont("Font");
				size = font.getStringDimension(label.getTitle());
			}
			return size;
		}
	}
}
