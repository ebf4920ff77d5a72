/*
 * Contract for a command container that can step to the next or previous command by name, posting
 * results to a notification list, and that reports whether it scrolls.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.quavanex.catjdialog;
namespace com.quavanex.PPRNBJdialog.portal
{
  [com.ms.vjsharp.cor.JavaInterface]
  public interface LCACmdContainerScrollableIF
  {
    void _internalNextCommand(com.quavanex.catjdialog.CATNotificationList iNotifications, System.String iName);
    void _internalPreviousCommand(com.quavanex.catjdialog.CATNotificationList iNotifications, System.String iName);
    bool isScrollable();
  }
} // namespace com.quavanex.PPRNBJdialog.portal
