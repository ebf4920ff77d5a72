/*
 * Returns the managed thread id, which pairs with a user id to key the manager's sessions.
 */
using System.Threading;

namespace JalvoVan.Std.MatrixIntegration.AdapletSessionManager {
    public class ThreadIDProvider : IThreadIDProvider {
        public int GetThreadId() {
            return Thread.CurrentThread.ManagedThreadId;
        }
    }
}
