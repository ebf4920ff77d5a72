/*
 * Fetches the session utility service from an open session by its service name.
 */
namespace JalvoVan.Std.Sequence.Service.Providers
{
    using JalvoVan.Std.Interop.JalvoVan.SmApplic;
    using JalvoVan.Std.Interop.JalvoVan.SmUtil;
    using JalvoVan.Std.Sequence.Service.Providers.Interfaces;

    public class SmRawSessionUtilitiesProvider : ISmRawSessionUtilitiesProvider
    {
        public ISmRawSessionUtil GetSmRawSessionUtil(ISmSession smSession)
        {
            object obj = smSession.GetService("SmUtil.SmSessionUtil");
            // If the returned object does not implement ISmRawSessionUtil, this yields null
            // instead of throwing.
            return obj as ISmRawSessionUtil;
        }
    }
}
