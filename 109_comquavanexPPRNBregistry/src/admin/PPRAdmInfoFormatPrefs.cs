/*
 * Fills the date and number format combo boxes of a preferences panel from message-catalog
 * entries, selects the pattern currently held in the panel's setting, and writes a new choice back
 * to that setting when the user changes it. onInit must run before the change handlers, since it
 * loads the items and shows the first samples. Each change handler saves the selection only when
 * the matching sample method returns true.
 */
namespace com.quavanex.PPRNBregistry.admin {
    using com.quavanex.catjdialog;
    using com.quavanex.catjsystem;
    using com.quavanex.PPRNBbase;
    using com.quavanex.PPRNBbase.uid;
    using com.quavanex.PPRNBbase.utils;
    using com.quavanex.PPRNBregistry.services;
    using com.quavanex.PPRNBregistry.services.icon;
    using com.quavanex.PPRNBregistry.services.naming;
    using System;

    public partial class PPRAdmInfoFormatPrefs {
        /// <summary>
        /// Source of the CATSetting that both combo boxes read their initial pattern from and write
        /// changes back to.
        /// </summary>
        public CATOptionPanel _option;
        public CATComboBox _cbDate;
        public CATLabel _lblDateSample;
        public CATComboBox _cbNumber;
        public CATLabel _lblNumberSample;
        public virtual void onInit(CATDialog iDialog, CATNotification iNotification, System.Object iData)
        {
            PPRAdmInfoFormatPrefs obj = this;
            // Date
            int count = PPRInfoFormatPrefs.getDateFormatCount(iDialog.getSession());
            for (int i = 0; i < count; i++) {
                _cbDate.addItem(PPRInfoFormatPrefs.getDateFormatNls(i, iDialog.getSession()));
            }
            String pattern = PPRInfoFormatPrefs.getDateFormatPattern(_option.getSetting());
            _cbDate.setSelection(pattern);
            int index = _cbDate.getSelectionIndex();
            // A stored pattern that matches none of the catalog entries leaves no selection, so it
            // is appended as an extra item to keep it available in the list.
            if (index == -1) {
                _cbDate.addItem(pattern);
            }
            obj.displayDateSample(iDialog.getSession());
            // Number
            count = PPRInfoFormatPrefs.getNumberFormatCount(iDialog.getSession());
            for (int i = 0; i < count; i++) {
                _cbNumber.addItem(PPRInfoFormatPrefs.getNumberFormatNls(i, iDialog.getSession()));
            }
            pattern = PPRInfoFormatPrefs.getNumberFormatPattern(_option.getSetting());
            _cbNumber.setSelection(pattern);
            index = _cbNumber.getSelectionIndex();
            if (index == -1) {
                _cbNumber.addItem(pattern);
            }
            obj.displayNumberSample(iDialog.getSession());
        } // end method onInit

        public virtual void onDateFormatChanged(CATDialog iDialog, CATNotification iNotification, System.Object iData)
        {
            PPRAdmInfoFormatPrefs obj = this;
            // The selection is saved only when displayDateSample returns true; otherwise the
            // setting keeps its previous pattern.
            if (obj.displayDateSample(iDialog.getSession())) {
                PPRInfoFormatPrefs.setDateFormatPattern(_option.getSetting(), _cbDate.getSelection());
            }
        } // end method onDateFormatChanged

        public virtual void onNumberFormatChanged(CATDialog iDialog, CATNotification iNotification, System.Object iData)
        {
            PPRAdmInfoFormatPrefs obj = this;
            // Same rule as the date handler: the number pattern is saved only when
            // displayNumberSample returns true.
            if (obj.displayNumberSample(iDialog.getSession())) {
                PPRInfoFormatPrefs.setNumberFormatPattern(_option.getSetting(), _cbNumber.getSelection());
            }
        } // end method onNumberFormatChanged
} // end of class PPRAdmInfoFormatPrefs

}
