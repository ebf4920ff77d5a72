using System;
using com.ms.vjsharp.lang;

namespace com.quavanex.catjdialog.catjdghtml
{
    using CATDialog = com.quavanex.catjdialog.CATDialog;
    using CATCallbackSource = com.quavanex.catjdialog.CATCallbackSource;
    using CATDocumentManager = com.quavanex.catjdialog.CATDocumentManager;
    using CATServlet = com.quavanex.catjsystem.CATServlet;
    using CATServletManager = com.quavanex.catjsystem.CATServletManager;
    using CATRect = com.quavanex.catjdialog.CATRect;
    using IOException = System.IO.IOException;

    /// <summary>
    /// Writes the applet tag that hosts a dialog client in the page, with its jars and session
    /// parameters.
    /// </summary>
    public class CATAppletServlet : CATServlet
	{
        #region Methods

        #region Public

        #region Static

        /// <summary>
        /// Renders an Applet for a widget. Basic Applet composed from Jar files.
        /// </summary>
        /// <param name="iRenderer">The renderer rendering the widget.</param>
        /// <param name="iDocumentWriter">The Document Writer to use to write Html document.</param>
        /// <param name="iDialog">The Dialog object to be rendered.</param>
        /// <param name="iPosition">The widget position.</param>
        /// <exception>IOException Thrown when a writing error occurs.</exception>
        public static void  renderApplet(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, CATDialog iDialog, CATRect iPosition)
        {
            iDocumentWriter.write("<Applet width=100% height=100% code=com.quavanex.catjdialog.catjdgawtclt.CATJDialogApplet2");
            // The first jar opens the archive attribute and the rest follow it comma-separated, so
            // the order of this list is the order written.
            System.String[] jars = new System.String[]{"CATJdgAwtClt.jar", "CATJDialog.jar", "CATJSystem.jar", "CATJdgAwtObj.jar", "CATJdgTheme.jar"};
            if (jars.Length > 0)
            {
                // Every jar shares one directory under the session's "file" URI, e.g.
                // "<fileURI>/docs/java/CATJSystem.jar".
                System.String jarDir = CATServletManager.getURI(iDialog.getSession(), "file") + "/docs/java/";
                iDocumentWriter.write(" archive='" + jarDir + jars[0]);
                for (int i = 1; i < jars.Length; i++)
                    iDocumentWriter.write("," + jarDir + jars[i]);
                iDocumentWriter.write("'");
            }

            // The opening tag must be closed before any Param element is written.
            iDocumentWriter.writeln(">");

            iDocumentWriter.writeln("<Param Name='RootUrl' Value='" + CATServletManager.getURI(iDialog.getSession(), "") + "'>");

            CATDocumentManager documentManager = CATDocumentManager.getDocumentManager(iDialog);
            iDocumentWriter.writeln("<Param Name='CommandID' Value='" + documentManager.getName() + "'>");
            iDocumentWriter.writeln("<Param Name='RootPath' Value='" + iDialog.getPath() + "'>");
            // Passes the session cookie so the applet's requests join the same server session.
            iDocumentWriter.writeln("<Param Name='SessionCookie' Value='" + iDialog.getSession().getProperty("HTTP.Session") + "'>");

            iDocumentWriter.writeln("</Applet>");
        }

        #endregion

        #endregion

        #endregion

        //class CATAppletServlet
    }
}//package
