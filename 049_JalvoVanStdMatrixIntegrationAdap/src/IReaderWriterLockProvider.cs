/*
 * Hands out reader-writer locks behind a wrapper whose members mirror
 * System.Threading.ReaderWriterLock, including timeouts and upgrade to writer.
 */
namespace JalvoVan.Std.MatrixIntegration.AdapletSessionManager
{
    public interface IReaderWriterLockProvider
    {
        IReaderWriterLockWrapper GetReaderWriterLock();
    }

    public interface IReaderWriterLockWrapper
    {
        void AcquireReaderLock(int millisecondsTimeout);
        void AcquireWriterLock(int millisecondsTimeout);
        void ReleaseReaderLock();
        void ReleaseWriterLock();
        /// <summary>
        /// Returns the LockCookie that the lock API uses to restore the earlier lock state after an
        /// upgrade.
        /// </summary>
        System.Threading.LockCookie UpgradeToWriterLock(int millisecondsTimeout);
    }
}
