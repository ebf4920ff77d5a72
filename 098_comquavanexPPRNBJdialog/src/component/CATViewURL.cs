/*
 * Holds a URL for a view dialog component. Setting it stores the value and then sends the
 * refresh-state notification. getExtensionClass builds the name of the renderer class for an
 * extension from the short class name.
 */
using com.quavanex.catjdialog;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using System;

namespace com.quavanex.PPRNBJdialog.component
{
    public class CATViewURL:CATDialog
    {
        [JavaFlags(0)]
        public System.String _url;

        [JavaFlags(4)]
        public CATViewURL():base()
        {
            _url = null;
        }

        public CATViewURL(CATDialog iParent, System.String iName):base(iParent, iName)
        {

            // The URL is null until setURL is called, so getURL can return null.
            _url = null;
        }

        public virtual void  setURL(System.String url)
        {
            _url = url;
            // The value is stored before the notification is sent, so listeners that call getURL
            // read the new URL.
            sendNotification(CATPrivate._refreshState);
        }

        public virtual System.String getURL()
        {
            return _url;
        }

        /// <summary>
        /// If the class name has no dot, lastIndexOf gives -1 and substring from 0 keeps the full
        /// name before the suffix is added.
        /// </summary>
        [JavaFlags(4)]
        public override System.String getExtensionClass(System.String iClass, System.String iExtension)
        {
            // Example: a.b.CATViewURL with "html" gives
            // com.quavanex.PPRNBJdialog.component.html.CATViewURL_html.
            return "com.quavanex.PPRNBJdialog.component." + iExtension + "."+StringImpl.substring(iClass, StringImpl.lastIndexOf(iClass, '.') + 1) + "_" + iExtension;
        }

    }
}
