using System.Configuration;

namespace JalvoVan.Std.Integration.Foundation.Config
{
    /// <summary>
    /// Settings of the CAD integrations, from the host's application settings (appSettings key of
    /// the same name); false where a setting is absent.
    /// </summary>
    public static class SysConfig
    {
        private static bool? useOriginalFileNameAsDefault;

        /// <summary>Whether a document is saved under its own path instead of a copy in the working folder.</summary>
        public static bool UseOriginalFileNameAsDefault
        {
            get
            {
                if (useOriginalFileNameAsDefault == null)
                    useOriginalFileNameAsDefault = ConfigurationManager.AppSettings["UseOriginalFileNameAsDefault"] == "true";
                return useOriginalFileNameAsDefault.Value;
            }
            set { useOriginalFileNameAsDefault = value; }
        }
    }
}
