/*
 * Holds three strings: an event name, the handler for that event and the hook provider
 * information.
 */
namespace JalvoVan.Std.VC.MetaInfo.Controls
{
    public interface IHookInfo
    {
        string EventName { get; set; }
        string EventHandler { get; set; }
        string HookProviderInfo { get; set; }
    }
}
