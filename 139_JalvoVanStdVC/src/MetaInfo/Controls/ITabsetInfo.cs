/*
 * Tabset metadata: a hookable container with its tabs, the selected tab index and an automatic
 * scroll-bar flag.
 */
namespace JalvoVan.Std.VC.MetaInfo.Controls
{
    public interface ITabsetInfo : IControlsContainerInfo, IHookableInfo
    {
        ITabInfoCollection Tabs { get;}
        int SelectedTabIndex { get; set; }
        bool AutoScrollBars { get; set; }
    }
}
