/*
 * The contract HTML widget renderers are handed: it exposes the current frame, the session and
 * document managers, browser properties and icon or resource URIs, and renders a dialog into a
 * document writer at a position, which may throw IOException; needRefresh(dialog) asks for a
 * redraw.
 */
using com.quavanex.catjsystem;
using com.ms.vjsharp.cor;
using java.io;
using java.util;

namespace com.quavanex.catjdialog.catjdghtml
{
	[JavaInterface]
	public interface CATHTMLRenderer
	{
		void needRefresh(CATDialog iDialog);

		CATHTMLFrame getFrame();

		CATHTMLSessionManager getSessionManager();

		CATDocumentManager getDocumentManager();

		CATBrowserProperties getBrowser();

		string getIconURI(string iPath);

		string getResourceURI(string iPath);

		string getName(CATDialog iDialog);

		[JavaThrownExceptions("1;java/io/IOException;")]
		void render(CATHTMLDocumentWriter documentWriter, CATDialog iDialog, CATRect iPosition);

		CATSize getSize(object iDialog);

		[System.Obsolete]
		string getId();

		[System.Obsolete]
		CATHTMLFrame getTopFrame();

		[System.Obsolete]
		[JavaThrownExceptions("1;java/io/IOException;")]
		void render(OutputStream iStream, string iServletURL, Hashtable parameters);
	}
}
