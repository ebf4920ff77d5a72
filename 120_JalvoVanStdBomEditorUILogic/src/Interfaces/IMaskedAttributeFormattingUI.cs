/*
 * Dialog contract for masked attribute formatting. The logic supplies attribute names and
 * separators, sets preview text and can clear the separators. The dialog reports separator edits,
 * a clear-all, and approval or discarding of changes.
 */
using System.Windows.Forms;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
  /// <summary>
  /// Summary description for IMaskedAttributeFormattingUI.
  /// </summary>
  public interface IMaskedAttributeFormattingUI
  {
    #region Methods

    void SetInitialState(string[] attributesNames, string[] separators);
    void SetPreview(string text);
    void ClearSeparators();
    void ShowSessionDialog(bool showModal);

    #endregion Methods

    #region Events

    event SeparatorChange OnSeparatorChanging;
    event SeparatorChanged OnSeparatorChanged;
    event SeparatorsChanged OnClearAllSeparators;
    
    event DiscardChanges OnDiscardChanges;
    event ApproveChanges OnApproveChanges;

    #endregion Events 
  }
}
