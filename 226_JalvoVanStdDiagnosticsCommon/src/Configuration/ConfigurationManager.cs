/*
 * Resolves the center's database connection string and package root from the application
 * configuration, with environment variables as the fallback; both properties read their sources
 * again on each access.
 */
using System;
using System.Configuration;
using System.IO;
using JalvoVan.Std.Diagnostics.Common.Interfaces;
using AppConfiguration = System.Configuration.ConfigurationManager;

namespace JalvoVan.Std.Diagnostics.Common.Configuration
{
    /// <summary>
    /// The center's settings: the connection string "DiagnosticsCenter" (else the environment
    /// variable DIAGNOSTICS_CENTER_CONNECTION) and the appSetting "PackageRootDirectory" (else
    /// DIAGNOSTICS_CENTER_PACKAGES, else ./Packages beside the program).
    /// </summary>
    public class ConfigurationManager : IConfigurationManager
    {
        public string ConnectionString
        {
            get
            {
                ConnectionStringSettings setting = AppConfiguration.ConnectionStrings["DiagnosticsCenter"];
                // The variable is used only when no "DiagnosticsCenter" entry exists at all; an
                // entry holding an empty string is returned as it is.
                return setting != null ? setting.ConnectionString : Environment.GetEnvironmentVariable("DIAGNOSTICS_CENTER_CONNECTION");
            }
        }

        public string PackageRootDirectory
        {
            get
            {
                string directory = AppConfiguration.AppSettings["PackageRootDirectory"];
                if (string.IsNullOrEmpty(directory))
                    directory = Environment.GetEnvironmentVariable("DIAGNOSTICS_CENTER_PACKAGES");
                // GetFullPath turns a relative setting into an absolute path against the current
                // directory, e.g. "Pkg" with working folder X gives X\Pkg. The default is built
                // from the program's base directory instead.
                return Path.GetFullPath(string.IsNullOrEmpty(directory) ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Packages") : directory);
            }
        }
    }
}
