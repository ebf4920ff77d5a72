namespace com.quavanex.PPRNBregistry.admin {
    using com.quavanex.catjdialog;
    using com.quavanex.catjsystem;

    /// <summary>
    /// The date/number format preferences panel: its widgets come from the dialog file
    /// PPRAdmInfoFormatPrefs (fields bound by name); each choice shows a sample and goes to the setting.
    /// </summary>
    public partial class PPRAdmInfoFormatPrefs : CATUserDialog {
        public PPRAdmInfoFormatPrefs(CATDialog iParent, string iName) : base(iParent, iName, "PPRAdmInfoFormatPrefs") {
            // The pattern fields take a pattern of the user's own as well as the catalog's.
            _cbDate.setEditable(true);
            _cbNumber.setEditable(true);
            _cbDate.addCallback(_cbDate.getComboActivatedNotification(), this, "onDateFormatChanged", null);
            _cbNumber.addCallback(_cbNumber.getComboActivatedNotification(), this, "onNumberFormatChanged", null);
            onInit(this, null, null);
        }

        /// <summary>Shows today in the chosen pattern; false (and the pattern kept out of the setting) when it is not one.</summary>
        public virtual bool displayDateSample(CATSession iSession) {
            try {
                _lblDateSample.setTitle(new java.text.SimpleDateFormat(_cbDate.getSelection()).format(new java.util.Date()));
                return true;
            } catch (java.lang.IllegalArgumentException) {
                _lblDateSample.setTitle("");
                return false;
            }
        }

        public virtual bool displayNumberSample(CATSession iSession) {
            try {
                _lblNumberSample.setTitle(new java.text.DecimalFormat(_cbNumber.getSelection()).format(1234567.891));
                return true;
            } catch (java.lang.IllegalArgumentException) {
                _lblNumberSample.setTitle("");
                return false;
            }
        }
    }
}
