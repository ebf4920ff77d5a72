using System;
using log4net.Filter;
using log4net.Core;

namespace JalvoVan.Std.Foundation.Logger
{
    /// <summary>
    /// This filter allows filteration of the Context by white list or black list, and can be used in loggings.
    /// 
    ///<property key="Log4netConfiguration.ClassName" value="JalvoVan.Std.Foundation.Logger.ContextsSeperateStringsFilter"/>
    ///<property key="Log4netConfiguration.DLL" value="..\..\..\JalvoVan Logger\Loggers\JalvoVan.Std.Foundation.Logger.log4net.dll"/>
    ///
    /// Check white list means that all contexts besides those two are not passing the appenders.
    ///<property key="Log4netConfiguration.Parameter1.Key" value="AllowedContextsList"/>
    ///<property key="Log4netConfiguration.Parameter1.Value" value="NetBinary.JalvoVan.Std.Util.WinApiFunctionality;;NetBinary.JalvoVan.Std.Util.CryptoGraphy"/>
    /// 
    /// Check black list means that, all contexts besides those are passing all appenders.
    ///<property key="Log4netConfiguration.Parameter2.Key" value="DeniedContextsList"/>
    ///<property key="Log4netConfiguration.Parameter2.Value" value="DeniedContext1;DeniedContex2;"/>
    ///</summary>
    class ContextsSeperateStringsFilter : SeperateStringsFilter
    {
        /// <summary>
        /// This function is overridden from the class SeperateStringsFilter and perform the actual filtering of the contexts.
        /// </summary>
        /// <returns>True if the logging action is allowed, false if denied for that action</returns>
        protected override bool IsLoggedByConfig()
        {
            // This is an exact, case-sensitive match on the whole logger name, so a parent name
            // does not cover its child loggers. Empty entries from ";;" match only a logger whose
            // name is empty.
            if (m_listFromConfig.Contains(m_loggingEvent.LoggerName))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// This entry for setting the list of allowed contexts.
        /// </summary>
        public string AllowedContextsList
        {
            // Write-only so log4net can set it from configuration, and it takes effect only when
            // ActivateOptions runs afterwards. Setting both lists leaves only this one in force.
            set
            {
                m_allowedList = value;
            }
        }

        /// <summary>
        /// This entry for setting the list of denied contexts.
        /// </summary>
        public string DeniedContextsList
        {
            set
            {
                m_deniedList = value;
            }
        }
    }
}
