namespace JalvoVan.Std.Applications.CATIAIntegration.Views.ScenarioRedirect
{
    /// <summary>
    /// Represent the value of the quick search mode parameter
    /// of the locate page.
    /// </summary>
    public class ShowQuickSearchMode
    {
        /// <summary>
        /// Lower-case text values for the quick search mode parameter.
        /// </summary>
        public const string True  = "true";
        public const string False = "false";
    }
}
