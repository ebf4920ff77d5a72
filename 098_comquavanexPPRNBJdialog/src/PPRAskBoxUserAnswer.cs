/*
 * Callback contract for a yes/no ask box: implementers receive a table of inputs, then learn which
 * dialog answered and whether the answer was yes.
 */
using System.Collections;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.quavanex.catjdialog;
using CATDialog = com.quavanex.catjdialog.CATDialog;
namespace com.quavanex.PPRNBJdialog
{
  [com.ms.vjsharp.cor.JavaInterface]
  public interface PPRAskBoxUserAnswer
  {
    void setInputs(java.util.Hashtable inputs);
    void userAnswered(com.quavanex.catjdialog.CATDialog iDialog, bool isYes);
  }
} // namespace com.quavanex.PPRNBJdialog
