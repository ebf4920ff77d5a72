/*
 * Logic-side contract that receives the tab set and the tab to show.
 */
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
namespace JalvoVan.Std.Bom.UI.Interfaces
{
    public interface ITabControlUILogic
    {
		#region Function's

		void SetTabs(ITab[] tabs);
		void SetVisibleTab(ITab tab);

		#endregion
    }
}
