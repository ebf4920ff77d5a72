/*
 * Contract for a container that may stack views: allowsViews reports support, and stackView opens
 * a view on a document from either a command name or a class, returning a dialog.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.quavanex.catjdialog;
namespace com.quavanex.PPRNBJdialog.portal
{
  [com.ms.vjsharp.cor.JavaInterface]
  public interface LCAMultiStackIF
  {
    bool allowsViews();
    com.quavanex.catjdialog.CATDialog stackView(System.String iCommand, System.String iDocument);
    com.quavanex.catjdialog.CATDialog stackView(java.lang.Class iClass, System.String iDocument);
  }
} // namespace com.quavanex.PPRNBJdialog.portal
