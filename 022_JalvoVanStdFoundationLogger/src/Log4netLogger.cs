/*
 * Writes log entries through log4net. The constructor reads the logger's configuration element and
 * creates two helpers: the factory that maps a Context to a log4net logger and the formatter that
 * fills message parameters. It then hands the nested log4net element to XmlConfigurator. Every Log
 * overload ends in Write, with either the given context or the Default context.
 */
using System;
using System.Xml;
using log4net;
using log4net.Config;

namespace JalvoVan.Std.Foundation.Logger
{
    /// <summary>
    /// The log4net back end of the Logger component. Its configuration element
    /// &lt;Log4net factory="..." formatter="..."&gt;&lt;log4net&gt;...&lt;/log4net&gt;&lt;/Log4net&gt; names the
    /// ILoggerFactory and ILoggerFormatter classes (LoggerFactory and LoggerFormatter when left
    /// out) and holds the log4net configuration, whose filters may be ContextsSeperateStringsFilter
    /// and SourceModulesSeperateStringsFilter.
    /// </summary>
    public class Log4netLogger : BaseLogger
    {
        private readonly Context m_defaultContext = new Context("Default");
        private readonly ILoggerFactory m_factory;
        private readonly ILoggerFormatter m_formatter;

        public Log4netLogger(string xmlConfig) : base(xmlConfig)
        {
            XmlElement root = m_xmlConfig.DocumentElement;
            // GetAttribute gives an empty string for a missing attribute, which Create turns into
            // the default type.
            m_factory = (ILoggerFactory)Create(root.GetAttribute("factory"), typeof(LoggerFactory));
            m_formatter = (ILoggerFormatter)Create(root.GetAttribute("formatter"), typeof(LoggerFormatter));
            XmlConfigurator.Configure((XmlElement)root.SelectSingleNode("log4net"));
        }

        private static object Create(string typeName, Type defaultType)
        {
            // A named type is looked up first with Type.GetType and then in this assembly, where a
            // miss throws TypeLoadException; the type needs a parameterless constructor.
            Type type = typeName.Length == 0 ? defaultType : (Type.GetType(typeName) ?? typeof(Log4netLogger).Assembly.GetType(typeName, true));
            return Activator.CreateInstance(type);
        }

        private void Write(LogTypes type, Context context, string message, object[] parameters)
        {
            ILog log = m_factory.GetLogger(context);
            // The level is checked before formatting, so disabled entries cost no formatting.
            if (!IsEnabled(log, type))
                return;
            // Without parameters the message is written as it is, braces included.
            string output = parameters == null ? message : m_formatter.Format(message, parameters);
            switch (type)
            {
                case LogTypes.Debug: log.Debug(output); break;
                case LogTypes.Warning: log.Warn(output); break;
                case LogTypes.Error: log.Error(output); break;
                // Information, and any other level, is written as info.
                default: log.Info(output); break;
            }
        }

        private static bool IsEnabled(ILog log, LogTypes type)
        {
            switch (type)
            {
                case LogTypes.Debug: return log.IsDebugEnabled;
                case LogTypes.Warning: return log.IsWarnEnabled;
                case LogTypes.Error: return log.IsErrorEnabled;
                default: return log.IsInfoEnabled;
            }
        }

        public override void Log(LogTypes type, string message) { Write(type, m_defaultContext, message, null); }
        public override void Log(LogTypes type, string message, Context context) { Write(type, context, message, null); }
        public override void Log(LogTypes type, string message, object[] parameters) { Write(type, m_defaultContext, message, parameters); }
        public override void Log(LogTypes type, string message, Context context, object[] parameters) { Write(type, context, message, parameters); }
        public override void Log(LogTypes type, string message, ILoggable loggedDataObject) { Write(type, m_defaultContext, message, null); }

        public override void Log(LogTypes type, string message, ILoggable loggedDataObject, Context context)
        {
            // As in ZenneMex, the object's data fills placeholder {0}.
            Write(type, context, message, new object[] { loggedDataObject.GetLoggedDataAsString() });
        }

        /// <summary>
        /// Both checks resolve the logger through the factory as Write does, so they use the same
        /// level mapping.
        /// </summary>
        public override bool IsLoggingEnabled(LogTypes type) { return IsEnabled(m_factory.GetLogger(m_defaultContext), type); }
        public override bool IsLoggingEnabled(LogTypes type, Context context) { return IsEnabled(m_factory.GetLogger(context), type); }
    }
}
