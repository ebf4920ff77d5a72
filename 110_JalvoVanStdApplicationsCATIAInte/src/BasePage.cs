using System;

using JalvoVan.Std.Web;

namespace JalvoVan.Std.Applications.CATIAIntegration
{
    /// <summary>
    /// Provide the java script needed for the selectors (Action URL).
    /// </summary>
    public class BasePage : WebEditor.BasePage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BasePage"/> class.
        /// </summary>
        public BasePage()
        {
        }
    }
}
