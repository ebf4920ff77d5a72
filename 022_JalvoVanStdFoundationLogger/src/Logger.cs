/*
 * Keeps one process-wide BaseLogger, chosen from an XML configuration file and built by
 * reflection, behind static Log and IsLoggingEnabled calls. Every call reads Current, which runs
 * the parameterless Init the first time it is needed. That Init finds the file and passes it to
 * Init(string), which loads the named type and hands it its configuration element. Both Init
 * overloads take m_lock. While the logger is null every Log call does nothing and IsLoggingEnabled
 * answers false, and LoggerEx forwards the same calls from an ILogger instance.
 */
using System;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Xml;

namespace JalvoVan.Std.Foundation.Logger
{
    /// <summary>
    /// The static entry of the Logger component. Init reads the logger configuration file: its root
    /// element names the BaseLogger implementation in attribute "type" and holds that
    /// implementation's configuration as its one child element, e.g.
    /// &lt;Logger type="JalvoVan.Std.Foundation.Logger.ZenneMex"&gt;&lt;ZenneMex&gt;...&lt;/ZenneMex&gt;&lt;/Logger&gt;.
    /// The file is the appSettings value "JalvoVan.Std.Foundation.Logger.ConfigurationFile", else
    /// JalvoVan.Std.Foundation.Logger.config in the application folder; with no file nothing is
    /// logged.
    /// </summary>
    public sealed class Logger
    {
        public const string ConfigurationFileSetting = "JalvoVan.Std.Foundation.Logger.ConfigurationFile";
        private const string DefaultConfigurationFile = "JalvoVan.Std.Foundation.Logger.config";

        /// <summary>
        /// Guards both Init overloads; the parameterless one calls Init(string) while holding it,
        /// which works because Monitor locks are re-entrant on the same thread.
        /// </summary>
        private static readonly object m_lock = new object();
        /// <summary>
        /// Null means logging is off, either because no file was found or because Init(null) was
        /// called.
        /// </summary>
        private static BaseLogger m_logger;
        /// <summary>
        /// Set only after Init(string) finishes without throwing, even when it chose no logger, so
        /// a missing file is not looked for again; an exception while loading leaves it false, and
        /// the next Log call tries again.
        /// </summary>
        private static bool m_initialized;

        private Logger()
        {
        }

        public static void Init()
        {
            lock (m_lock)
            {
                // Checked again inside the lock because Current tests the flag without it; a
                // second thread that waited here returns without reloading.
                if (m_initialized)
                    return;
                string file = ConfigurationManager.AppSettings[ConfigurationFileSetting];
                if (file == null || file.Length == 0)
                    file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DefaultConfigurationFile);
                // A named file that does not exist is treated like no file: logging is off and
                // nothing is thrown.
                Init(File.Exists(file) ? file : null);
            }
        }

        /// <summary>
        /// Replaces the logger by the one the given configuration file names; null turns logging off.
        /// </summary>
        public static void Init(string configurationFile)
        {
            lock (m_lock)
            {
                BaseLogger logger = null;
                if (configurationFile != null)
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(configurationFile);
                    string typeName = doc.DocumentElement.GetAttribute("type");
                    // If Type.GetType finds nothing, the lookup in Logger's own assembly runs with
                    // throwOnError true, so an unknown name fails here with a TypeLoadException.
                    Type type = Type.GetType(typeName) ?? typeof(Logger).Assembly.GetType(typeName, true);
                    // "*" takes the first child element of the root; its whole markup, tags
                    // included, is what the implementation's constructor receives.
                    XmlNode config = doc.DocumentElement.SelectSingleNode("*");
                    try
                    {
                        // The chosen type needs a public constructor taking that one string;
                        // without it Activator throws MissingMethodException, which is not
                        // unwrapped.
                        logger = (BaseLogger)Activator.CreateInstance(type, new object[] { config.OuterXml });
                    }
                    catch (TargetInvocationException e)
                    {
                        // The logger's own configuration error is what the caller sees.
                        throw e.InnerException;
                    }
                }
                // Assigned only after construction succeeds, so a failing reload keeps the
                // previous logger.
                m_logger = logger;
                m_initialized = true;
            }
        }

        private static BaseLogger Current
        {
            get
            {
                if (!m_initialized)
                    Init();
                return m_logger;
            }
        }

        public static void Log(LogTypes type, string message)
        {
            BaseLogger logger = Current;
            // Each overload here looks up Current once and skips the call when no logger is
            // configured.
            if (logger != null) logger.Log(type, message);
        }

        public static void Log(LogTypes type, string message, Context context)
        {
            BaseLogger logger = Current;
            if (logger != null) logger.Log(type, message, context);
        }

        public static void Log(LogTypes type, string message, params object[] parameters)
        {
            BaseLogger logger = Current;
            if (logger != null) logger.Log(type, message, parameters);
        }

        public static void Log(LogTypes type, string message, Context context, params object[] parameters)
        {
            BaseLogger logger = Current;
            if (logger != null) logger.Log(type, message, context, parameters);
        }

        public static void Log(LogTypes type, string message, ILoggable loggedDataObject)
        {
            BaseLogger logger = Current;
            if (logger != null) logger.Log(type, message, loggedDataObject);
        }

        public static void Log(LogTypes type, string message, ILoggable loggedDataObject, Context context)
        {
            BaseLogger logger = Current;
            if (logger != null) logger.Log(type, message, loggedDataObject, context);
        }

        public static bool IsLoggingEnabled(LogTypes type)
        {
            BaseLogger logger = Current;
            return logger != null && logger.IsLoggingEnabled(type);
        }

        public static bool IsLoggingEnabled(LogTypes type, Context context)
        {
            BaseLogger logger = Current;
            return logger != null && logger.IsLoggingEnabled(type, context);
        }
    }

    /// <summary>
    /// An ILogger instance that writes through the static Logger.
    /// </summary>
    public class LoggerEx : ILogger
    {
        public void Log(LogTypes type, string message) { Logger.Log(type, message); }
        public void Log(LogTypes type, string message, Context context) { Logger.Log(type, message, context); }
        /// <summary>
        /// The array binds to the params overload in its normal form, so it is passed on as the
        /// parameter list, not as one element.
        /// </summary>
        public void Log(LogTypes type, string message, object[] parameters) { Logger.Log(type, message, parameters); }
        public void Log(LogTypes type, string message, Context context, object[] parameters) { Logger.Log(type, message, context, parameters); }
        public void Log(LogTypes type, string message, ILoggable loggedDataObject) { Logger.Log(type, message, loggedDataObject); }
        public void Log(LogTypes type, string message, ILoggable loggedDataObject, Context context) { Logger.Log(type, message, loggedDataObject, context); }
        public bool IsLoggingEnabled(LogTypes type) { return Logger.IsLoggingEnabled(type); }
        public bool IsLoggingEnabled(LogTypes type, Context context) { return Logger.IsLoggingEnabled(type, context); }
    }
}
