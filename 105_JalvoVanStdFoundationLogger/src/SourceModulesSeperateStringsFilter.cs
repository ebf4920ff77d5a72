using System;
using log4net.Filter;
using log4net.Core;

namespace JalvoVan.Std.Foundation.Logger
{
    /// <summary>
    /// This filter allows filteration of the Source Modules (in executable code from which the logging called) by white list or black list, and can be used in loggings.
    /// 
    ///<property key="Log4netConfiguration.ClassName" value="JalvoVan.Std.Foundation.Logger.SourceModulesSeperateStringsFilter"/>
    ///<property key="Log4netConfiguration.DLL" value="..\..\..\JalvoVan Logger\Loggers\JalvoVan.Std.Foundation.Logger.log4net.dll"/>
    ///
    /// Check white list means that all modules besides those two are not passing the appenders.
    ///<property key="Log4netConfiguration.Parameter1.Key" value="AllowedModulesList"/>
    ///<property key="Log4netConfiguration.Parameter1.Value" value="NetBinary.JalvoVan.Std.Util.WinApiFunctionality;;NetBinary.JalvoVan.Std.Util.CryptoGraphy"/>
    /// 
    /// Check black list means that, all modules besides those are passing all appenders.
    ///<property key="Log4netConfiguration.Parameter2.Key" value="DeniedModulesList"/>
    ///<property key="Log4netConfiguration.Parameter2.Value" value="DeniedModule1;DeniedModule2;"/>
    ///</summary>
    ///
    public class SourceModulesSeperateStringsFilter : SeperateStringsFilter
    {
        /// <summary>
        /// This function is overridden from the class SeperateStringsFilter and perform the actual filtering of the modules.
        /// </summary>
        /// <returns>True if the logging action is allowed, false if denied for that action</returns>
        protected override bool IsLoggedByConfig()
        {
            // The trace is captured inside the filter, so it includes the log4net and filter
            // frames as well as the caller's; entries that match those frames match every event.
            System.Diagnostics.StackTrace trace = new System.Diagnostics.StackTrace();

            string sStackTrace = trace.ToString();

            foreach (string item in m_listFromConfig)
            {
                // Empty entries are skipped because IndexOf of an empty string returns 0 and would
                // match every trace. The check is a case-sensitive substring search, so "Util"
                // also matches "UtilExtra".
                if (0 != item.Length && -1 != sStackTrace.IndexOf(item))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// This entry for setting the list of allowed modules.
        /// </summary>
        public string AllowedModulesList
        {
            // The same precedence applies as for the contexts filter: an allowed list overrides a
            // denied list. The value takes effect only after ActivateOptions.
            set
            {
                m_allowedList = value;
            }
        }

        /// <summary>
        /// This entry for setting the list of denied modules.
        /// </summary>
        public string DeniedModulesList
        {
            set
            {
                m_deniedList = value;
            }
        }
    }
}
