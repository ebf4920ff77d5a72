/*
 * Named image generator: computes an image size and draws the image from a theme and string
 * arguments.
 */
using com.quavanex.catjdialog.theme;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog.catjdghtml
{
	[JavaInterface]
	public interface CATIImageGenerator
	{
		void drawImage(CATTheme iTheme, CATIGraphicContext iGC, CATSize iSize, string[] iArgs);

		CATSize getImageSize(CATTheme iTheme, string[] iArgs);

		string getName();
	}
}
