// Browser families the renderers tell apart (the type of CATBrowserProperties).
using com.quavanex.catjsystem;

namespace com.quavanex.catjdialog.catjdghtml
{
	public class CATHTMLBrowser
	{
		public const int BROWSER_OTHER = CATBrowserProperties.OTHER;
		public const int BROWSER_IE = CATBrowserProperties.IE;
		public const int BROWSER_NETSCAPE = CATBrowserProperties.NETSCAPE;
	}
}
