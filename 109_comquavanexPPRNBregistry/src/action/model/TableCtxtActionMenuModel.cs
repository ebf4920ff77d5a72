using com.quavanex.catjdialog;
using com.quavanex.PPRNBregistry.action.interfaces;
using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.PPRNBregistry.action.model {
  /// <summary>
  /// Extension of ActionMenuModel refreshing the table content after launching actions.
  /// </summary>
  public class TableCtxtActionMenuModel : ActionMenuModel {
    public CATTable _table;

    /// <summary>
    /// Constructor called from dialog.
    /// </summary>
    public TableCtxtActionMenuModel(CATTable iTable)
      : base(iTable){
      _table = iTable;
    }

    public virtual void launchActions(CATDialog iSource, ActionCtrlIF[] iActionCtrls, PortalUID[] iUids){
      // Refreshes after the actions run, so the table shows what they changed.
      base.launchActions(iSource, iActionCtrls, iUids);
      _table.getKeyModel().refreshContent();
    }
  }
}
