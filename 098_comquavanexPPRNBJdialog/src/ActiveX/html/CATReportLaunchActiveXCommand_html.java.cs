/*
 * Renders a pending launch of a CATReportLaunchActiveXCommand into an html page. When the dialog's
 * state flag is set, it reads the command, viewer id and cab name and logs them. It then writes a
 * script named after the command and hooks the page's onLoad event to run it. Finally it clears
 * the flag, so later renders emit nothing, and incoming messages are ignored.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.catjdialog.catjdghtml;
using com.quavanex.catjsystem.catjsymonitor;
namespace com.quavanex.PPRNBJdialog.ActiveX.html
{
  public class CATReportLaunchActiveXCommand_html : com.quavanex.catjdialog.catjdghtml.CATHTMLWidgetRenderer
  {
    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
    public override void render(com.quavanex.catjdialog.catjdghtml.CATHTMLRenderer iRenderer, com.quavanex.catjdialog.catjdghtml.CATHTMLDocumentWriter iStream, com.quavanex.catjdialog.CATDialog iDialog, com.quavanex.catjdialog.CATRect iPosition)
    {
      bool yes = true;
      // iDialog is cast without a type check, so a dialog of any other type throws
      // InvalidCastException here.
      if (((com.quavanex.PPRNBJdialog.ActiveX.CATReportLaunchActiveXCommand)iDialog).isState() == yes)
      {
        string ViewerName = ((com.quavanex.PPRNBJdialog.ActiveX.CATReportLaunchActiveXCommand)iDialog).get_command();
        string ViewerId = ((com.quavanex.PPRNBJdialog.ActiveX.CATReportLaunchActiveXCommand)iDialog).get_viewerId();
        string CATCabName = ((com.quavanex.PPRNBJdialog.ActiveX.CATReportLaunchActiveXCommand)iDialog).get_cab();
        System.Console.Out.WriteLine("command_name == " + ViewerName + " viewer_id " + ViewerId + " cab_name " + CATCabName);
        // onLoad starts a timer of howManySeconds*100, which is 10*100 = 1000 ms. When it fires,
        // whatToDo calls viewerCommandStartCommand with the viewer id, the command and the cab
        // name, in that order, each inserted into the string as given.
        string myScript = "<script language=javascript> \n" + "var howManySeconds = 10; \n" + "function CATReportLaunchActiveXCommand() \n" + "{\n" + " myTimer=setTimeout(\"whatToDo()\",howManySeconds*100) \n" + "} \n" + "function whatToDo() \n" + "{\n" + "{viewerCommandStartCommand(\"" + ViewerId + "\",\"" + ViewerName + "\",\"" + CATCabName + "\")}; \n" + "" + "\n } \n" + "</script> \n";
        System.Console.Out.WriteLine("fonction :" + myScript);
        iStream.writeScript("CATReportLaunchActiveXCommand", myScript);
        // Clearing the flag after the script is written makes the launch one-shot; otherwise a
        // re-render of the same page would emit the script again.
        iStream.addBodyEventHandler("onLoad", "CATReportLaunchActiveXCommand();");
        ((com.quavanex.PPRNBJdialog.ActiveX.CATReportLaunchActiveXCommand)iDialog).setState(false);
      }
    }
    /// <summary>
    /// Has an empty body, so messages coming back from the page leave the dialog unchanged.
    /// </summary>
    public override void translateMessage(com.quavanex.catjdialog.CATNotificationList iNotifications, com.quavanex.catjdialog.CATDialog iDialog, string iMessage, string iMessageEx)
    {
    }
  }
} // namespace com.quavanex.PPRNBJdialog.ActiveX.html
