/*
 * Base class for HTML renderers of dialog widgets. Subclasses write the widget's markup in render,
 * map posted form values back to widget actions in translateMessage, and report a preferred size
 * in computeSize. getSize, the sizer entry point, finds the renderer through the dialog's "html"
 * extension and asks it for the size.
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
	/// Equivalent of the orginal java class ..\CATJdgHTML\classes\CATHTMLWidgetRenderer.java
	/// </summary>
	public abstract class CATHTMLWidgetRenderer : com.quavanex.catjdialog.CATILayoutWidgetRenderer, CATIDialogSizer
	{
		public CATHTMLWidgetRenderer()
		{
		}

		/// <summary>
		/// Writes the widget's markup at iPosition through the writer; iRenderer supplies names and
		/// icon URIs.
		/// </summary>
		public abstract void render(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, CATDialog iDialog, CATRect iPosition);

		/// <summary>
		/// Receives the value posted for the widget as iMessage and queues any resulting
		/// notifications in iNotifications.
		/// </summary>
		public abstract void translateMessage(CATNotificationList iNotifications, CATDialog iDialog, string iMessage, string iMessageEx);

		public virtual void renderDocumentRoot(CATHTMLRenderer cathtmlrenderer, CATHTMLRootDef cathtmlrootdef, CATDialog catdialog, CATRect catrect)
		{
			// Default root kind; subclasses override this to choose another.
			cathtmlrootdef.setType(CATHTMLRootDef.FRAME);
		}

		/// <summary>
		/// Default preferred size is 0x0, so a renderer that does not override this takes no layout
		/// space.
		/// </summary>
		public virtual CATSize computeSize(CATDialog catdialog)
		{
			return new CATSize(0, 0);
		}

		public virtual CATSize getSize(object obj)
		{
			// A null or hidden dialog measures 0x0 and its renderer is never consulted.
			if (obj == null)
				return new CATSize(0, 0);
			if (!((CATDialog)obj).getVisibility())
			{
				return new CATSize(0, 0);
			}
			// The "html" extension must be a CATHTMLWidgetRenderer, or this cast throws.
			return ((CATHTMLWidgetRenderer)((CATDialog)obj).getExtension("html")).computeSize((CATDialog)obj);
		}

		/** @deprecated */
		[Obsolete]
		public static string encode(string s)
		{
			return CATUtilities.encodeToHexString(s);
		}

		/** @deprecated */
		[Obsolete]
		public static string decode(string s)
		{
			return CATUtilities.decodeFromHexString(s);
		}
	}
}
