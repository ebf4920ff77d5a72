/*
 * XML renderer for the launch-command dialog. get casts the dialog and then defers entirely to the
 * base widget renderer, so this class adds nothing about the command, viewer id, cab or state to
 * the output. process casts the dialog and does nothing with the message.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.catjdialog.catjdgxml;
using com.quavanex.catjsystem.catjsymonitor;
using CATXMLRenderer = com.quavanex.catjdialog.catjdgxml.CATXMLRenderer;
using CATXMLWidgetRenderer = com.quavanex.catjdialog.catjdgxml.CATXMLWidgetRenderer;
using CATNotificationList = com.quavanex.catjdialog.CATNotificationList;
namespace com.quavanex.PPRNBJdialog.ActiveX.xml
{
  public class CATReportLaunchActiveXCommand_xml : com.quavanex.catjdialog.catjdgxml.CATXMLWidgetRenderer
  {
    public override com.quavanex.catjsystem.CATXMLNode get(com.quavanex.catjdialog.CATDialog iDialog, com.quavanex.catjdialog.catjdgxml.CATXMLRenderer iRenderer)
    {
      // The cast throws InvalidCastException for any other dialog type; after that the node comes
      // entirely from the base class.
      com.quavanex.PPRNBJdialog.ActiveX.CATReportLaunchActiveXCommand widget = (com.quavanex.PPRNBJdialog.ActiveX.CATReportLaunchActiveXCommand)iDialog;
      return base.get(widget, iRenderer);
    }
    public override void process(com.quavanex.catjdialog.CATNotificationList iNotifications, com.quavanex.catjdialog.CATDialog iDialog, com.quavanex.catjsystem.CATXMLNode iMessage, com.quavanex.catjdialog.catjdgxml.CATXMLRenderer iRenderer)
    {
      // The cast is the only step, so incoming XML messages are dropped, while a wrong dialog type
      // still throws.
      com.quavanex.PPRNBJdialog.ActiveX.CATReportLaunchActiveXCommand widget = (com.quavanex.PPRNBJdialog.ActiveX.CATReportLaunchActiveXCommand)iDialog;
    }
  }
} // namespace com.quavanex.PPRNBJdialog.ActiveX.xml
