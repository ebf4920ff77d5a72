/*
 * Lowercase string values for a checked or unchecked add-to-desktop flag.
 */
namespace JalvoVan.Std.Applications.CATIAIntegration.Views.SaveProjectManager
{
    public class IsAddToDesktopChecked   
    {
        public const string True = "true";
        public const string False = "false";
    }
}
