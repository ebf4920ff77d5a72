/*
 * Abstracts turning an open session into the utility object that ClassObjectIdProvider asks for
 * ids.
 */
namespace JalvoVan.Std.Sequence.Service.Providers.Interfaces
{
    using JalvoVan.Std.Interop.JalvoVan.SmApplic;
    using JalvoVan.Std.Interop.JalvoVan.SmUtil;

    public interface ISmRawSessionUtilitiesProvider
    {
        ISmRawSessionUtil GetSmRawSessionUtil(ISmSession smSession);
    }
}
