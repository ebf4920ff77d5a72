/*
 * Abstracts obtaining the engine that ClassObjectIdProvider opens its sessions against.
 */
namespace JalvoVan.Std.Sequence.Service.Providers.Interfaces
{
    using JalvoVan.Std.Interop.JalvoVan.SmApplic;

    public interface ISmEngineProvider
    {
        ISmEngine GetSmEngine();
    }
}
