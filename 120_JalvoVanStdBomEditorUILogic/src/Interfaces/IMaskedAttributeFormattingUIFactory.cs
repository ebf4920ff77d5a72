namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
  /// <summary>
  /// Summary description for IMaskedAttributeFormattingUIFactory.
  /// </summary>
  public interface IMaskedAttributeFormattingUIFactory
  {
    #region Methods

    /// <summary>
    /// Each call creates the formatting UI.
    /// </summary>
    IMaskedAttributeFormattingUI CreateUI();

    #endregion Methods
  }
}
