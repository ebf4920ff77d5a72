namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
  /// <summary>
  /// Summary description for IReplacePartOptionsUILogic.
  /// </summary>
  public interface IReplacePartOptionsUILogic
  {
    #region Methods

    /// <summary>
    /// Gives the logic the options object it edits.
    /// </summary>
    void SetOptions(IReplacePartOptions options);

    #endregion Methods
  }
}
