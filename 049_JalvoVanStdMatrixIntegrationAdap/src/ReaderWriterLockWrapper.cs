/*
 * Thin pass-through to System.Threading.ReaderWriterLock, so the manager's session map can have
 * many readers or one writer at a time.
 */
using System.Threading;

namespace JalvoVan.Std.MatrixIntegration.AdapletSessionManager {
    public class ReaderWriterLockWrapper : IReaderWriterLockWrapper {

        #region Member vars

        private ReaderWriterLock m_readerWriterLock;

        #endregion

        #region C'tor

        public ReaderWriterLockWrapper() {
            m_readerWriterLock = new ReaderWriterLock();
        }

        #endregion

        #region IReaderWriterLockWrapper Members

        /// <summary>
        /// Timeout.Infinite waits forever, and a finite timeout that runs out throws
        /// ApplicationException instead of returning.
        /// </summary>
        public void AcquireReaderLock(int millisecondsTimeout) {
            m_readerWriterLock.AcquireReaderLock(millisecondsTimeout);
        }

        public void AcquireWriterLock(int millisecondsTimeout) {
            m_readerWriterLock.AcquireWriterLock(millisecondsTimeout);
        }

        /// <summary>
        /// Must be called on the thread that took the reader lock, once for each acquire.
        /// </summary>
        public void ReleaseReaderLock() {
            m_readerWriterLock.ReleaseReaderLock();
        }

        public void ReleaseWriterLock() {
            m_readerWriterLock.ReleaseWriterLock();
        }

        /// <summary>
        /// The returned cookie records the lock state from before the upgrade.
        /// </summary>
        public LockCookie UpgradeToWriterLock(int millisecondsTimeout) {
            return (m_readerWriterLock.UpgradeToWriterLock(millisecondsTimeout));
        }

        #endregion
    }
}
