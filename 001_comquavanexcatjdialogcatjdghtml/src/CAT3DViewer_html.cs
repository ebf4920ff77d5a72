/*
 * Empty subclass of CATViewer_html, adding no members; all behaviour is inherited.
 */
using com.ms.vjsharp.lang;

namespace com.quavanex.catjdialog.catjdghtml
{
    public class CAT3DViewer_html : CATViewer_html
    {
    }
}
