/*
 * Renders a viewer as an empty HTML table placeholder and leaves creation of the real iframe to a
 * body onLoad handler, which receives the placeholder id and a servlet URI. Before writing, it
 * stores the dialog, the renderer and the position in the current session. Their keys are built
 * from the dialog's rendered name, so a later request carrying that name as uuid can find them.
 */
using System;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;

namespace com.quavanex.catjdialog.catjdghtml
{
    /// <summary>
    /// <p> Renderer html pour le composant <code>
    ///    CATViewer </code>. </p>
    /// <p> 
    ///    Ce renderer est uniquement destine a etre
    ///    utilise par le renderer {@link com.quavanex.catjdialog.catjdghtml.CATHTMLRenderer
    ///    CATHTMLRenderer}. Il ne peut etre appele isolement. </p>
    /// </summary>
    public class CATViewer_html : CATHTMLWidgetRenderer
    {
       override public void render(	CATHTMLRenderer	 	iRenderer, 
                                        CATHTMLDocumentWriter 	iWriter, 
                                        CATDialog		iDialog, 
                                        CATRect			iPosition) //throws IOException
	{
                int 		w = iPosition.w;
                int 		h = iPosition.h;
                string  	iframe_name;
                string		uri;

      // Registers the renderer's onInternalChange for the private refresh-URL notification, so a
      // URL change on the dialog calls back into the renderer.
      iDialog.addCallback(CATPrivate._refreshUrl, iRenderer, 
      "onInternalChange", null);

      // The same name serves as session key prefix, table id and uuid query value, so all three
      // stay in step.
      iframe_name = iRenderer.getName(iDialog);

      // Example: name v1 stores the dialog under v1CATDialog, the renderer under v1CATHTMLRenderer
      // and the rectangle under v1CATRect.
      string prop = iframe_name + "CATDialog";
      CATSession.getCurrentSession().setProperty(prop, iDialog);

      prop = iframe_name + "CATHTMLRenderer";
      CATSession.getCurrentSession ().setProperty (prop, iRenderer );

      prop = iframe_name + "CATRect";
      CATSession.getCurrentSession().setProperty(prop, iPosition);

      uri = CATServletManager.getURI (
                               iDialog.getSession(),
                               "enoviaWebViewer"
                             );

      iWriter.write("<table id='"+iframe_name+"'></table>");
      iWriter.includeScript("CATViewer.js");

      // Example: name "v1" gives "/enoviaWebViewer.catservlet?uuid=v1".
      String current_uri = uri+"?uuid="+iframe_name;
      // The iframe is created only after the page loads, when the table with the same id is
      // already in the document; CATViewer.js, included just above, is the script this handler
      // calls.
      iWriter.addBodyEventHandler("onLoad", "VIEWER_createIframe(" + "'" +iframe_name+ "', '" +current_uri+ "');");
    }
    
    override public void translateMessage ( 
                                    CATNotificationList  iNotifications,
                                    CATDialog            iDialog,
                                    string               iMessage,
                                    string               iMessageEx 
                                   )
    {
    } 
  }
}
