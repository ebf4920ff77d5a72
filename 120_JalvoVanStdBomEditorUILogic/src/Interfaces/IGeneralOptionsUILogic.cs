namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
  /// <summary>
  /// Summary description for IGeneralOptionsUILogic.
  /// </summary>
  public interface IGeneralOptionsUILogic
  {
    #region Methods

    /// <summary>
    /// Gives the logic the options object it edits.
    /// </summary>
    void SetOptions(IGeneralOptions options);

    #endregion Methods
  }
}
