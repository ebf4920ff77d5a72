/*
 * Lets an HTMLWriter dialog produce its own markup and handle its own postbacks. render collects
 * the dialog's writeHTML output in a string writer and writes it to the page in one writeln, while
 * translateMessage passes incoming messages straight back to the dialog. Both methods ignore any
 * dialog that is not an HTMLWriter. A static debug flag, off as written, prints the calls and the
 * generated markup to the console.
 */
using System;
using System.IO;
using com.quavanex.catjsystem;
using com.quavanex.catjdialog;
using com.quavanex.catjdialog.catjdghtml;
using com.quavanex.catjdialog.theme;

namespace com.quavanex.PPRNBJdialog.component.html
{
    /// <summary>  HTML renderer for the HTMLWriter dialog object.
    /// </summary>
    public class HTMLWriter_html : CATHTMLWidgetRenderer
    {
        public override void render(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iWriter, CATDialog iDialog, CATRect iPosition)
        {
            #region debug
            if (debug)
            {
                System.Console.Out.WriteLine("HTMLWriter_html::render");
                System.Console.Out.WriteLine("- iDialog = " + iDialog);
            }
            #endregion
            //(................check type.............)
            if (!(iDialog is HTMLWriter))
            {
                // A dialog of another type produces no output rather than a failed cast.
                return;
            }
            HTMLWriter htmlw = (HTMLWriter)iDialog;

            //(................Write the HTML.............)
            java.io.StringWriter html = new java.io.StringWriter();
            // Buffering the output lets the debug block print the full markup before it reaches
            // the page writer.
            htmlw.writeHTML(html);
            String htmlString = html.ToString();
            #region debug
            if (debug)
            {
                System.Console.Out.WriteLine("html = [");
                System.Console.Out.WriteLine(htmlString);
                System.Console.Out.WriteLine("]");
            }
            #endregion
            //.......write the HTML.....
            iWriter.writeln(htmlString);
        }

        public override void translateMessage(CATNotificationList iNotifications, CATDialog iDialog, String iMessage, String iMessageEx)
        {
            #region debug
            if (debug)
            {
                System.Console.Out.WriteLine("HTMLWriter_html::translateMessage");
                System.Console.Out.WriteLine("- iDialog = " + iDialog);
            }
            #endregion
            //(................check type.............)
            if (!(iDialog is HTMLWriter))
            {
                // A dialog of another type leaves the notification list untouched.
                return;
            }
            HTMLWriter htmlw = (HTMLWriter)iDialog;

            //(................Translate message.............)
            htmlw.translateMessage(iNotifications, htmlw, iMessage, iMessageEx);

        }

        static private bool debug = false;
    }
}
