/*
 * Filter panel UI contract. It hands out its display filter UI and raises separate requests to
 * change or to apply a filter. Through ActivateApply it takes two flags, one to enable applying
 * and one to activate it.
 */
using JalvoVan.Std.Filters;
using JalvoVan.Std.Filters.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
  /// <summary>
  /// Summary description for IFilterPanelUI.
  /// </summary>
  public interface IFilterPanelUI
  {
    #region Methods

    IFilterUI GetDisplayFilterUI();

    #endregion Methods

    #region Events

    event ChangeFilterEventHandler OnChangeFilterRequest;
    event AppplyFilterEventHandler OnApplyFilterRequest;

    #endregion Events

    #region Interface Implementations

    void ActivateApply(bool enable, bool activate);
    #endregion Interface Implementations
  }
}
