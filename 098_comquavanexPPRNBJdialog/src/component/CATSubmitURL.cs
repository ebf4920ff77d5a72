/*
 * Holds a URL for a submit dialog component. Setting the URL stores it and then sends the
 * refresh-state notification. getExtensionClass maps this class to a renderer class name for a
 * given extension.
 */
using com.quavanex.catjdialog;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using System;

namespace com.quavanex.PPRNBJdialog.component
{
    public class CATSubmitURL:CATDialog
    {
        [JavaFlags(0)]
        public System.String _url;

        [JavaFlags(4)]
        public CATSubmitURL():base()
        {
            _url = null;
        }

        public CATSubmitURL(CATDialog iParent, System.String iName):base(iParent, iName)
        {
            _url = null;

            // Every construction with a parent writes the component name to standard output.
            System.Console.Out.WriteLine("instanciate CATSubmitURL " + iName);
        }

        public virtual void  setURL(System.String url)
        {
            _url = url;
            // The notification is sent after the field is set, so any code reacting to it and
            // calling getURL sees the new value.
            sendNotification(CATPrivate._refreshState);
        }

        public virtual System.String getURL()
        {
            return _url;
        }

        [JavaFlags(4)]
        public override System.String getExtensionClass(System.String iClass, System.String iExtension)
        {
            // For example, a.b.CATSubmitURL with "html" gives
            // com.quavanex.PPRNBJdialog.component.html.CATSubmitURL_html. A class name without a
            // dot makes lastIndexOf return -1, so the substring starts at 0 and the whole name is
            // kept.
            return "com.quavanex.PPRNBJdialog.component." + iExtension + "." + StringImpl.substring(iClass, StringImpl.lastIndexOf(iClass, '.') + 1) + "_" + iExtension;
        }

    }
}
