/*
 * Counts the format choices the catalog offers and stores the chosen patterns in the repository
 * SETTING_REPO_NAME under the keys DateFormat and NumberFormat.
 */
namespace com.quavanex.PPRNBregistry.admin {
    using com.quavanex.catjsystem;

    public partial class PPRInfoFormatPrefs {
        /// <summary>The number of date formats offered: the DateFormat.N.Value entries of the catalog PPRInfoFormatPrefs.</summary>
        public static int getDateFormatCount(CATSession iSession) {
            return count(iSession, "DateFormat.");
        }

        public static int getNumberFormatCount(CATSession iSession) {
            return count(iSession, "NumberFormat.");
        }

        private static int count(CATSession iSession, string iPrefix) {
            java.util.Hashtable catalog = iSession == null ? null : iSession.getMessageCatalog().getCatalog("PPRInfoFormatPrefs");
            int n = 0;
            while (catalog != null && catalog.get(iPrefix + n + ".Value") != null) n++;
            return n;
        }

        public static void setDateFormatPattern(CATSetting iSetting, string iPattern) {
            iSetting.setString(SETTING_REPO_NAME, "DateFormat", iPattern);
        }

        public static void setNumberFormatPattern(CATSetting iSetting, string iPattern) {
            iSetting.setString(SETTING_REPO_NAME, "NumberFormat", iPattern);
        }
    }
}
