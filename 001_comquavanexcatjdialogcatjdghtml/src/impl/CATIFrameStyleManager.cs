/*
 * Strategy a frame can be given through setStyleManager to write the HTML root of that frame;
 * writing may throw IOException.
 */
using com.ms.vjsharp.cor;
using java.util;

using com.quavanex.catjsystem;
namespace com.quavanex.catjdialog.catjdghtml.impl
{
	[JavaInterface]
	public interface CATIFrameStyleManager
	{
		[JavaThrownExceptions("1;java/io/IOException;")]
		void renderFrameRoot(CATDialog iRoot, CATHTMLRenderer iRenderer, CATDocWriterImpl iWriter, string iPathInfo, java.util.Hashtable iParams);
	}
}
