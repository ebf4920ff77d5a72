/*
 * UI that adds tabs, shows one by name and raises an event naming it.
 */
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
namespace JalvoVan.Std.Bom.UI.Interfaces
{
    public delegate void OnSetTabVisible(string tabName);

    public interface ITabControlUI
    {
        void AddTab(ITab tab);
        void SetVisibleTab(string tabName);
        event OnSetTabVisible onSetTabVisible;
    }
}
