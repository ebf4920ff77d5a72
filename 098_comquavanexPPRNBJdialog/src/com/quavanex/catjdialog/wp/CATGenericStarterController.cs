/*
 * Starter controller whose command container, quick-apps frame, toolbar and tools frame are public
 * fields that outside code assigns. The array constructor parses an id from the first entry and
 * keeps the remaining entries as a set of group names. onDocumentChanged forwards a
 * document-changed notification to each child of the quick-apps frame.
 */
using System;
using System.Collections;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.quavanex.catjdialog;
using com.quavanex.catjdialog.wp;
using com.quavanex.catjsystem.catjsymonitor;
namespace com.quavanex.catjdialog.wp
{
  public class CATGenericStarterController
  {
    public CATStaticCommandContainer _container;
    public CATFrame _quickapps;
    public CATToolbar _toolbar;
    public CATFrame _tools;
    private java.util.Hashtable _groups;
    private int _id;
    private static com.quavanex.catjsystem.catjsymonitor.CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorFactory.getInstance().getMonitor("PPRNBJdialog");
    public CATGenericStarterController()
    {
    }
    /// <summary>
    /// iParams[0] must be integer text, since parseInt throws on anything else, and an empty array
    /// fails at the index. For {"3","A","B"}, _id becomes 3 and _groups holds A→A and B→B. For
    /// null, _id stays 0 and _groups stays null.
    /// </summary>
    public CATGenericStarterController(System.String[] iParams)
    {
      if (iParams == null)
        System.Console.Out.WriteLine(" -> null");
      else
      {
        _id = java.lang.Integer.parseInt(iParams[0]);
        System.Console.Out.WriteLine("_id du Starter: " + _id);
      }
      if (iParams == null)
        System.Console.Out.WriteLine(" -> null");
      else
        for (int i = 1; i < iParams.Length; i++)
          System.Console.Out.WriteLine(" -> " + iParams[i]);
      if (iParams != null)
      {
        // Each key maps to itself, so the table works as a set and a repeated name ends up as a
        // single entry.
        _groups = new java.util.Hashtable();
        for (int i = 1; i < iParams.Length; i++)
          _groups.put(iParams[i], iParams[i]);
      }
    }
    public virtual void onDocumentChanged(com.quavanex.catjdialog.CATDialog iDialog, com.quavanex.catjdialog.CATNotification iNotification, System.Object iData)
    {
      // Nothing is forwarded until _quickapps has been assigned.
      if (_quickapps == null)
        return ;
      java.util.Enumeration children = _quickapps.getChildren();
      if (children != null)
      {
        com.quavanex.catjdialog.CATDialog child;
        while(children.hasMoreElements())
        {
          child = (com.quavanex.catjdialog.CATDialog)children.nextElement();
          // Each child is sent the notification returned by its own
          // getDocumentChangedNotification, not iNotification.
          child.sendNotification(child.getDocumentChangedNotification());
        }
      }
    }
  }
} // namespace com.quavanex.catjdialog.wp
