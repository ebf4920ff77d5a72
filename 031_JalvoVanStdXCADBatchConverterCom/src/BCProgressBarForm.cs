/*
 * Declares a parameterless, void-returning delegate type for callback methods.
 */
namespace JalvoVan.Std.XCAD.BatchConverter.Common.Dialogs
{
    public delegate void SelectLogFile();
}
