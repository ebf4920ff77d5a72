/*
 * Switches the current thread's culture to en-US and later restores the saved one; UI culture is
 * untouched. Suspend must run before Resume. A second Suspend without a Resume in between saves
 * en-US itself, so the original culture is lost. Resume with nothing saved does nothing.
 */
using System.Globalization;
using System.Threading;

using JalvoVan.Solutions.Infrastructure;
using JalvoVan.Solutions.PLMDB;
using JalvoVan.Std.Interop.JalvoVan.SmGUISrv;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;

using PLMDBConstants = JalvoVan.Solutions.PLMDB.Constants.PLMDBConstants;

namespace JalvoVan.Solutions.PLMDB
{
    internal class Localization
    {
        #region Members
        private CultureInfo m_currentInfo;
        #endregion

        #region Internal Methods
        internal void SuspendCultureInfo()
        {
            m_currentInfo = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
        }

        internal void ResumeCultureInfo()
        {
            if (m_currentInfo != null) Thread.CurrentThread.CurrentCulture = m_currentInfo;
        }
        #endregion
    }
}
