/*
 * Links view that starts with an empty key prefix and lets the caller set the real prefix later
 * through SetPersistencyPrefix.
 */
using System;
using JalvoVan.Std.Bom.Editor.Interfaces;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
  public class PersistentSpecificationsViewUI : PersistentLinksViewUI
  {
    public PersistentSpecificationsViewUI(IPersistencyManager persistencyManager, ILinksViewUI linksViewUI, IPersistencyManagement persistencyManagement) : 
        base(persistencyManager, String.Empty, linksViewUI, persistencyManagement)
    {
    }

    public void SetPersistencyPrefix(string persistencyPrefix)
    {
      // Affects only later SetColumns calls and change marks; definitions already registered under
      // the old prefix stay where they are.
      keyPrefix = persistencyPrefix;
    }
  }
}
