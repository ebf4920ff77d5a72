using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyxmlapp;

namespace com.quavanex.catjdialog.catjdgxml
{
	/// <summary>
	/// Renders a dialog tree as XML and applies XML messages to it. Each widget's "xml" extension
	/// (&lt;Widget&gt;_xml, a CATXMLWidgetRenderer; CATDialog_xml by default) gives its node and takes its messages.
	/// </summary>
	public class CATXMLRenderer
	{
		public virtual CATXMLNode render(CATDialog iDialog)
		{
			return ((CATXMLWidgetRenderer)iDialog.getExtension("xml")).get(iDialog, this);
		}

		/// <summary>A message names its widget by its attribute path; the widget's renderer turns it into notifications.</summary>
		public virtual void translate(CATNotificationList iNotifications, CATDialog iRoot, CATXMLNode iMessage)
		{
			string path = iMessage.getAttr("path", null);
			CATDialog d = path == null ? null : iRoot.getDialog(path);
			if (d != null)
				((CATXMLWidgetRenderer)d.getExtension("xml")).process(iNotifications, d, iMessage, this);
		}
	}

	/// <summary>A widget as XML: an element named after its class with its name, path, title, visibility and sensitivity, and its children.</summary>
	public abstract class CATXMLWidgetRenderer
	{
		public virtual CATXMLNode get(CATDialog iDialog, CATXMLRenderer iRenderer)
		{
			CATXmlDefaultNode node = new CATXmlDefaultNode(iDialog.GetType().Name);
			node.setAttr("name", iDialog.getName());
			node.setAttr("path", iDialog.getPath());
			if (iDialog.getTitle() != null)
				node.setAttr("title", iDialog.getTitle());
			node.setAttr("visible", iDialog.getVisibility() ? "true" : "false");
			node.setAttr("enable", iDialog.getEnable() ? "true" : "false");
			for (java.util.Enumeration e = iDialog.getChildren(); e.hasMoreElements(); )
				node.addChild((ICATXml)iRenderer.render((CATDialog)e.nextElement()));
			return node;
		}

		public virtual void process(CATNotificationList iNotifications, CATDialog iDialog, CATXMLNode iMessage, CATXMLRenderer iRenderer)
		{
		}
	}

	/// <summary>The renderer of the widgets that have no own one.</summary>
	public class CATDialog_xml : CATXMLWidgetRenderer
	{
	}
}
