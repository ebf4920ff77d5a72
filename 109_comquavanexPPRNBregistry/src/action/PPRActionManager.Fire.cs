using System;
using java.util;
using com.quavanex.catjdialog;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.action.model;

namespace com.quavanex.PPRNBregistry.action
{
	public partial class PPRActionManager
	{
		/// <summary>
		/// Runs the action listenerID ("control.method.inputType") on the widgets registered under
		/// that control name: method(document, uids) when the action takes several objects (input
		/// type from 10 on), else method(document, uid) once an object.
		/// </summary>
		public virtual void fireAction(CATDocumentManager document, ActionMenuModel iModel, string listenerID, PortalUID[] uids)
		{
			int first = listenerID.IndexOf('.'), last = listenerID.LastIndexOf('.');
			if (first < 0 || last <= first || uids == null)
				return;
			string method = listenerID.Substring(first + 1, last - first - 1);
			bool multi = int.Parse(listenerID.Substring(last + 1)) > 9;
			Enumeration widgets = getWidget(listenerID.Substring(0, first));
			while (widgets != null && widgets.hasMoreElements())
			{
				object widget = widgets.nextElement();
				if (multi)
					widget.GetType().GetMethod(method, new Type[] { typeof(CATDocumentManager), typeof(PortalUID[]) }).Invoke(widget, new object[] { document, uids });
				else
					foreach (PortalUID uid in uids)
						widget.GetType().GetMethod(method, new Type[] { typeof(CATDocumentManager), typeof(PortalUID) }).Invoke(widget, new object[] { document, uid });
			}
		}
	}
}
