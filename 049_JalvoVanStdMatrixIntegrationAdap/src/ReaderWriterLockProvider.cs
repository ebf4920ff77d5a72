/*
 * Gives each caller its own new lock, and the manager takes one when it is constructed.
 */
namespace JalvoVan.Std.MatrixIntegration.AdapletSessionManager {
    public class ReaderWriterLockProvider : IReaderWriterLockProvider {
        public IReaderWriterLockWrapper GetReaderWriterLock() {
            return new ReaderWriterLockWrapper();
        }
    }
}
