/*
 * Binds a toolbar to one business type and runs the chosen action on the rows selected in a table.
 * The constructor registers the type through setType2Action. Each command gets its targets from
 * retrievePortalUIDList, which turns the selected keys into PortalUIDs. launchActions then runs
 * the actions, refreshes the table and, by default, shows a message box when no row is selected.
 */
using System;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.action.interfaces;

namespace com.quavanex.PPRNBregistry.action.model {

  /// <summary>
  /// Extension of TypeActionMenuModel launching toolbar actions on the rows selected in a table.
  /// </summary>
  public class TableToolbarActionMenuModel : TypeActionMenuModel {
    public CATTable _table;

    /// <summary>
    /// Defaults to true, so an empty selection blocks the actions unless
    /// setCheckSelectionNotEmpty(false) is called.
    /// </summary>
    private bool _checkSelectionNotEmpty = true;

    /// <summary>
    /// Constructor called from dialog.
    /// </summary>
    public TableToolbarActionMenuModel(CATTable iTable, CATToolbar iToolbar, String iAdapter, String iEnv, String iType)
      : base(iToolbar){
      _table = iTable;

      // Wraps the single adapter, environment and type in one-element arrays, since setType2Action
      // pairs them by index.
      setType2Action(new String[] { iAdapter }, new String[] { iEnv }, new String[] { iType });
    }

    public override PortalUID[] retrievePortalUIDList(){
      PortalUID[] result = null;
      String[] keys = _table.getSelectedKeys();
      // Returns null, not an empty array, when nothing is selected; launchActions treats both
      // cases the same.
      if (keys != null && keys.Length > 0){
        result = new PortalUID[keys.Length];
        for (int i = 0; i < keys.Length; i++)
          result[i] = PortalUIDServices.convertToUID(keys[i]);
      }
      return result;
    }

    public override void launchActions(CATDialog iSource, ActionCtrlIF[] iActionCtrls, PortalUID[] iUids){
      if (!_checkSelectionNotEmpty || (iUids != null && iUids.Length > 0))
        base.launchActions(iSource, iActionCtrls, iUids);
      // The table is refreshed whether or not the actions ran.
      _table.getKeyModel().refreshContent();

      if (_checkSelectionNotEmpty){
        // The warning appears in place of the actions, which are not run.
        if (iUids == null || iUids.Length == 0){
          String title = null;
          String text = null;

          CATMessageCatalog catalogUI = null;
          if (_session != null){
            catalogUI = _session.getMessageCatalog();
            if (catalogUI != null){
              text = catalogUI.get("PPRSearchResultsForm", "NoEltSel");
              title = catalogUI.get("PPRSearchResultsForm", "NoEltSelTitle");
            }
          }
          // Falls back to built-in English texts when there is no session, no catalog or a missing
          // key.
          if (text == null)
            text = "No element has been selected.";
          if (title == null)
            title = "Action from toolbar";

          CATDocumentManager docManager = CATDocumentManager.getDocumentManager(_table);
          if (docManager != null)
            docManager.MessageBox(title, text, 1);
        }
      }
    }

    public virtual bool isCheckSelectionNotEmpty(){
      return _checkSelectionNotEmpty;
    }

    public virtual void setCheckSelectionNotEmpty(bool iCheckSelectionNotEmpty){
      _checkSelectionNotEmpty = iCheckSelectionNotEmpty;
    }
  }
}
