namespace JalvoVan.Std.Applications.CATIAIntegration.Views.ScenarioRedirect
{
    /// <summary>
    /// Key of parameters which were sent into the save page of the catia integration.
    /// </summary>

    public class Parameter
    {
        /// <summary>
        /// Query string key naming the page to redirect to.
        /// </summary>
        public const string RedirectTo = "RT";
        /// <summary>
        /// Query string key for the end operation.
        /// </summary>
        public const string EndOperation = "EO";
    }
}
