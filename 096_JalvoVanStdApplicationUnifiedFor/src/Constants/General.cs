/*
 * Declares two internal string constants, each holding a tab's label text.
 */
namespace JalvoVan.Std.Application.UnifiedFormDesigner.GUI.Constants
{
    internal class General
    {
        public const string XML_VIEWER_TAB = "XML viewer";
        public const string XML_PREVIEW_TAB = "Preview viewer";
    }
}
