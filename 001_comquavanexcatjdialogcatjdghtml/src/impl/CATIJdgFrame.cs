/*
 * Adds the internal frame operations: a frame holds either a root dialog or a URL, can translate a
 * browser URL, find the nearest ancestor needing refresh, render itself and emit refresh scripts
 * for a request.
 */
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
namespace com.quavanex.catjdialog.catjdghtml.impl
{
	[JavaInterfaces("1;com/quavanex/catjdialog/catjdghtml/CATHTMLFrame;")]
	[JavaInterface]
	public interface CATIJdgFrame : CATHTMLFrame
	{
		CATDialog getRoot();

		void setRoot(CATDialog iDialog);

		void setURL(string iURL);

		bool isShowingURL();

		void translateURL(string iURL);

		CATHTMLFrame getAncestorFrameToRefresh();

		[JavaThrownExceptions("1;java/io/IOException;")]
		void renderFrame(CATDialog iRoot, CATDocWriterImpl iWriter, string iPathInfo, java.util.Hashtable iParams);

		void renderRefreshScripts(java.lang.StringBuffer iBuffer, CATHTMLFrame iFromFrame);

		void setStyleManager(CATIFrameStyleManager iStyleManager);
	}
}
