/*
 * Validation callback: the subscriber must assign both out parameters, validity and error text,
 * before it returns.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    public delegate void ValidatingEditorEventHandler(string value,
                                                      out bool isValid,
                                                      out string errorText);
}
