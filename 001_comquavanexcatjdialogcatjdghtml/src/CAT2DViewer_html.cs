/*
 * Empty subclass of CATViewer_html; it inherits all rendering behaviour unchanged.
 */
using com.ms.vjsharp.lang;

namespace com.quavanex.catjdialog.catjdghtml
{
    public class CAT2DViewer_html : CATViewer_html
    {
    }
}
