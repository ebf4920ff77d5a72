namespace com.quavanex.PPRNBregistry.action.model {
    using com.quavanex.catjdialog;
    using com.quavanex.PPRNBbase.uid;
    using com.quavanex.PPRNBregistry.action.interfaces;

    public partial class ActionMenuModel {
        /// <summary>
        /// Runs the custom actions' controllers: each one's motor is the command stacked on the
        /// document manager, its document the objects' UIDs separated by ';'.
        /// </summary>
        public virtual void launchActions(CATDialog iSource, ActionCtrlIF[] iActionCtrls, PortalUID[] iUids) {
            if (iActionCtrls == null) return;
            java.lang.StringBuffer document = new java.lang.StringBuffer();
            for (int i = 0; iUids != null && i < iUids.Length; i++)
                document.append(i == 0 ? "" : ";").append(iUids[i].ToString());
            CATDocumentManager manager = CATDocumentManager.getDocumentManager(iSource);
            foreach (ActionCtrlIF ctrl in iActionCtrls)
                if (ctrl != null && ctrl.getMotor() != null)
                    manager.activate(ctrl.getMotor(), document.ToString());
        }
    }
}
