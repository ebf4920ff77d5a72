/*
 * Answers a browser request to refill an extended combo box. It finds the widget named by the
 * WidgetPath parameter and puts the typed text into it. It then fires the widget's
 * drop-down-activated notification so the callback can replace the items, and writes the resulting
 * items as XML. The body is built in a string writer first, then the content type is set and the
 * text is copied to the response.
 */
using System;
using com.quavanex.catjsystem;
using com.quavanex.catjdialog;
using com.quavanex.catjdialog.catjdghtml;
using CATSessionManager = com.quavanex.catjdialog.CATSessionManager;
using com.quavanex.PPRNBJdialog.component;

namespace com.quavanex.PPRNBJdialog.servlet
{
	/// <summary>
	/// Summary description for CATComboServlet.
	/// </summary>

	public class CATComboServlet:CATServlet
	{
    private static com.quavanex.catjsystem.catjsymonitor.CATIMonitor _trace=com.quavanex.catjsystem.catjsymonitor.CATMonitorFactory.getInstance().getMonitor("PPRNBJdialog");

    /// <summary>Answers the refilled items as text/xml.</summary>
    public override void request(System.String iPathInfo, CATSession iSession, CATServletRequest iRequest)
    {
      // The whole body is produced before the content type is set and the output writer is taken.
      java.io.StringWriter writer = new java.io.StringWriter();
      processRequest(iPathInfo, iSession, iRequest, writer);
      iRequest.setContentType("text/xml; charset=UTF-8");
      java.io.PrintWriter output = iRequest.getWriter();
      output.print(writer.ToString());
      output.flush();
    }

    public virtual void processRequest(System.String iPath, CATSession iSession, CATServletRequest iRequest, java.io.StringWriter iWriter)
    {
      CATHTMLSessionManager manager = (CATHTMLSessionManager)CATSessionManager.getSessionManager(iSession);

      System.Console.Error.WriteLine("Inside CATComboServlet::processRequest");

      System.String pathParam = iRequest.getParameter("WidgetPath");
      System.String value = iRequest.getParameter("text");

      // The component at WidgetPath must be a CATComboBoxExt, or the cast throws.
      CATComboBoxExt cb = (CATComboBoxExt)manager.getComponent(pathParam);

      // The callback runs between the before- and end-of-event-processing calls, which bracket
      // both branches below.
      CATPrivate.fireBeforeEventProcessing(iSession, null);

      bool haveCBExtCallback = cb.hasCallback(cb.getDropDownActivatedNotification());
      // Without a drop-down callback or a text parameter, the response body is empty.
      if (haveCBExtCallback && value != null)
      {
        cb.setText(value);

        cb.sendNotification(cb.getDropDownActivatedNotification());

        System.Text.StringBuilder sbuf = new System.Text.StringBuilder("");
        sbuf.Append("<root>");

        java.util.Enumeration items = cb.getItems();
        while (items.hasMoreElements())
        {

          System.String item = (System.String)items.nextElement();
          System.String s = CATUtilities.encodeToJsString(item);
          sbuf.Append("<item>" + s + "</item>");

          // With a translator, each raw item is followed by its translation, so items a and b give
          // four item elements: a, t(a), b, t(b).
          if (cb.getItemTranslator() != null)
          {
            System.String t = CATUtilities.encodeToJsString(cb.getItemTranslator().translate(cb, item));
            sbuf.Append("<item>" + t + "</item>");
          }
        }

        sbuf.Append("</root>");

        iWriter.write(sbuf.ToString());
      }
      else
      {
        iWriter.write("");
      }

      CATPrivate.fireEndOfEventProcessing(iSession);
    }

	}
}
