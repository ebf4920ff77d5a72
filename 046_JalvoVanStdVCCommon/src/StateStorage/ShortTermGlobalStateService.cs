/*
 * Hands out one shared state storage provider for the whole process. It fetches
 * CacheStateProvider.Instance on the first read of Provider and reuses the stored reference
 * afterwards.
 */
namespace JalvoVan.Std.VC.Common.StateStorage
{
    internal static class ShortTermGlobalStateService
    {
        #region privateM_Members

        private static IStateStorageProvider m_provider = null;
        private static readonly object m_syncLock = new object();

        #endregion

        #region publicProperties

        public static IStateStorageProvider Provider
        {
            get
            {
                LoadProvider();
                return m_provider;
            }
        }

        #endregion

        #region privateMethods

        private static void LoadProvider()
        {
            if (m_provider == null)
            {
                lock (m_syncLock)
                {
                    // Checked again under the lock so that two threads that both saw null outside
                    // it assign the provider only once.
                    if (m_provider == null)
                    {
                        m_provider = CacheStateProvider.Instance;
                    }
                }
            }
        }

        #endregion
    }
}
