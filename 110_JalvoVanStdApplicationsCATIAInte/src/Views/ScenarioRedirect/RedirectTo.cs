namespace JalvoVan.Std.Applications.CATIAIntegration.Views.ScenarioRedirect
{
    /// <summary>
    /// Represent the value of the parameter <see cref="JalvoVan.Std.Applications.CATIAIntegration.Views.ScenarioRedirect.Parameter.RedirectTo"/>
    /// of the save page.
    /// </summary>
    public class RedirectTo
    {
        /// <summary>
        /// Value of the RT parameter that selects the new object page.
        /// </summary>
        public const string NewObject = "NO";
    }
}
