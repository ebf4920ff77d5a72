/*
 * Registry for masked attribute formatting listeners, with matching register and unregister calls
 * and an editor-open event whose delegate type matches what each listener exposes.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
  /// <summary>
  /// Summary description for IMaskedAttributeFormattingManagement.
  /// </summary>
  public interface IMaskedAttributeFormattingManagement
  {
    #region Methods

    void RegisterListener(IMaskedAttributeFormattingListener listener);
    void UnregisterListener(IMaskedAttributeFormattingListener listener);

    #endregion Methods

    #region Events

    event OpenMaskedAttributeFormattingEditorRequest OnOpenMaskAttributeFormattingEditor;

    #endregion Events 
  }
}
