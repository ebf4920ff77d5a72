/*
 * Carries the URI of a changed configuration set to ConfigurationSetChanged handlers.
 */
namespace JalvoVan.Std.SystemConfiguration.Service
{
    public class ConfigurationSetChangedEventArgs
    {
        private string configurationSetUri = string.Empty;

        /// <summary>
        /// The constructor always overwrites the empty default, so a null argument stays null.
        /// </summary>
        internal ConfigurationSetChangedEventArgs(string configurationSetUri)
        {
            this.configurationSetUri = configurationSetUri;
        }

        internal string ConfigurationSetUri
        {
            get
            {
                return configurationSetUri;
            }
        }
    }
}
