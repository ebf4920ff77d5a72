using System.Web.UI;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Web.External
{
  /// <summary>What an add-on of a host application decides about the WebEditor's pages in its view modes.</summary>
  public interface IAddOnExtendedInternal
  {
    bool NeedToShowQuickSearchesList();
    bool NeedsToDisplayProjectBrowserButtons();
    bool NeedsToDisplayAddRemoveFromFavoriteButtons();
    bool NeedToDisplayProfileCardModeButtons();
    bool NeedToDisplayLifeCycleGui(IAddOnManager addOnManager);
    string GetFramesetRowSize(PageInput pageInput, string mode, string viewFolderName);
    string GetPageTitle(IAddOnManager addOnManager);
    void AddOnPageGenerator(ISmObject smObject, IAddOnManager addOnManager, Page page);
    string GetToolbarFramesetRowSize(IAddOnManager addOnManager);
  }
}
