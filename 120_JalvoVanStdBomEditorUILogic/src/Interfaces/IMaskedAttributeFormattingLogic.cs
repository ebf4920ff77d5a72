/*
 * Masked attribute formatting logic. SetInitialState takes an untyped list of display attribute
 * definitions and a separators array, ShowSessionDialog opens modal or modeless, and GetSeparators
 * returns the separators.
 */
using System.Collections;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
  /// <summary>
  /// Summary description for IMaskedAttributeFormattingLogic.
  /// </summary>
  public interface IMaskedAttributeFormattingLogic
  {
    #region Methods

    void SetInitialState(ArrayList displayAttributesDefinitions, string[] separators);
    string[] GetSeparators();
    void ShowSessionDialog(bool showModal);

    #endregion Methods
  }
}
