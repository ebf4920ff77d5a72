/*
 * Listener that exposes an OpenMaskedAttributeFormattingEditorRequest delegate, the same type as
 * the editor-open event on the management interface.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
  /// <summary>
  /// Summary description for IMaskedAttributeFormattingListener.
  /// </summary>
  public interface IMaskedAttributeFormattingListener
  {
    #region Properties

    OpenMaskedAttributeFormattingEditorRequest Listener
    {
      get;
    }

    #endregion Properties
  }
}
