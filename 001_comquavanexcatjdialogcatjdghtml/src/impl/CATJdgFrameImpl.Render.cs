// The frame's page rendering (CATIJdgFrame.renderFrame): the form is named after the frame and
// carries its path (JdgFrame) so the next post finds it; the style manager, when set, dresses the
// page, the root's renderer sets the page's type, then the root dialog fills the window size the
// client sent (wWidth, wHeight) or its own.
using java.util;

namespace com.quavanex.catjdialog.catjdghtml.impl
{
	public partial class CATJdgFrameImpl
	{
		public virtual void renderFrame(CATDialog iRoot, CATDocWriterImpl iWriter, string iPathInfo, Hashtable iParams)
		{
			_curWriter = iWriter;
			setRefreshed();
			if (iWriter.getFormName() == null)
				iWriter.setFormName(getName());
			iWriter.addHiddenInput("JdgFrame", getPath());
			if (_styleManager != null)
				_styleManager.renderFrameRoot(iRoot, this, iWriter, iPathInfo, iParams);
			CATSize size = getSize(iRoot);
			int w, h;
			if (iParams != null && int.TryParse((string)iParams.get("wWidth"), out w))
				size.w = w;
			if (iParams != null && int.TryParse((string)iParams.get("wHeight"), out h))
				size.h = h;
			CATRect position = new CATPosition(0, 0, size.w, size.h, CATPosition.FILL);
			// The root's renderer says first what the page is (a frame, or a frameset written with no body).
			CATHTMLWidgetRenderer rootRenderer = iRoot.getExtension("html") as CATHTMLWidgetRenderer;
			if (rootRenderer != null)
				rootRenderer.renderDocumentRoot(this, iWriter, iRoot, position);
			render(iWriter, iRoot, position);
		}
	}
}
