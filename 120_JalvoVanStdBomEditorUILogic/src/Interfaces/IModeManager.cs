namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
  /// <summary>
  /// Summary description for IModeManager.
  /// </summary>
  public interface IModeManager
  {
    #region Methods

    /// <summary>
    /// Switches to the mode with the given id.
    /// </summary>
    void SwitchToMode(string modeId);

    string GetCurrentModeId();
    #endregion Methods
  }
}
