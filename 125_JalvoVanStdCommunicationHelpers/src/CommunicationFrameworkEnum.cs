/*
 * Names the three frameworks that CommunicationHelperFactory can build a helper for.
 */
namespace JalvoVan.Std.Communication.Helpers
{
    public enum CommunicationFrameworkEnum
    {
        Remoting,
        WS,
        WCF
    }
}
