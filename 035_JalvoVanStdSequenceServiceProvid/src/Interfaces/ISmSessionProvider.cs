/*
 * Abstracts opening a logged-in session on the database matching a replica identifier.
 */
namespace JalvoVan.Std.Sequence.Service.Providers.Interfaces
{
    using JalvoVan.Std.Interop.JalvoVan.SmApplic;

    public interface ISmSessionProvider
    {
        ISmSession GetSession(ISmEngine smEngine, string replicaId);
    }
}
