namespace JalvoVan.Std.Applications.CATIAIntegration.Views.ScenarioRedirect
{
    /// <summary>
    /// Represent the value of the parameter <see cref="JalvoVan.Std.Applications.CATIAIntegration.Views.ScenarioRedirect.LocateParameter.ShowAsWED"/>
    /// of the locate page.
    /// </summary>
    public class ShowLocateAsWED
    {
        /// <summary>
        /// Lower-case text values, compared as strings in the query string.
        /// </summary>
        public const string True  = "true";
        public const string False = "false";
    }
}
