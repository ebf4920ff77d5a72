/*
 * Describes a named frame in a tree of browser frames and windows: access to its parent, opener,
 * top and children, refresh flagging, and queued scripts in which "^this^" stands for the frame,
 * plus its URL.
 */
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog.catjdghtml
{
	[JavaInterface]
	public interface CATHTMLFrame
	{
		public const string THIS_JS_MARKER = "^this^";

		public const string PATH_PARAMNAME = "JdgFrame";

		string getName();

		string getPath();

		CATHTMLFrame getParent();

		CATHTMLFrame getOpener();

		CATHTMLFrame getTop();

		CATHTMLFrame getChild(string iName);

		CATHTMLFrame[] getChildren();

		void destroy();

		void needRefresh();

		void setRefreshed();

		void refreshOn(CATDialog iSource, CATNotification iNotification);

		void addLocalScript(string iJavascriptCode);

		string getFullURL();

		[System.Obsolete]
		CATHTMLFrame getFrameByChild(CATDialog iDialog);
	}
}
