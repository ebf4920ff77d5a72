/*
 * Declares five internal string constants, each holding the file name of a .BMP image, so that
 * each name is written in only one place.
 */
namespace JalvoVan.Std.Application.UnifiedFormDesigner.GUI.Constants
{
    internal class Images
    {
        public const string ICON_CLASSES = "CTCLASSS.BMP";
        public const string ICON_SUPER_CLASS = "CTSUPERC.BMP";
        public const string ICON_CLASS = "CTCLASS.BMP"; 
        public const string ICON_LINKS = "CTLINKS.BMP";
        public const string ICON_LINK_CLASS = "CTLLINKS.BMP";
    }
}
