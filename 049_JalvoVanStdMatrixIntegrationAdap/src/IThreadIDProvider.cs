/*
 * Returns an integer identifying the current thread, behind an interface.
 */
namespace JalvoVan.Std.MatrixIntegration.AdapletSessionManager
{
    public interface IThreadIDProvider
    {
        int GetThreadId();
    }
}
