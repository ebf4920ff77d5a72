/*
 * Lowercase string values for a checked or unchecked link-to-project flag.
 */
namespace JalvoVan.Std.Applications.CATIAIntegration.Views.SaveProjectManager
{
    public class IsLinkToProjectChecked  
    {
        public const string True = "true";
        public const string False = "false";
    }
}
