using System.Xml;

namespace JalvoVan.Std.Foundation.Logger
{
    /// <summary>
    /// A logger implementation that Logger loads from its configuration file; the constructor gets
    /// the implementation's own configuration element as XML text.
    /// </summary>
    public abstract class BaseLogger : ILogger
    {
        protected XmlDocument m_xmlConfig;

        protected BaseLogger(string xmlConfig)
        {
            m_xmlConfig = new XmlDocument();
            m_xmlConfig.LoadXml(xmlConfig);
        }

        public abstract void Log(LogTypes type, string message);
        public abstract void Log(LogTypes type, string message, Context context);
        public abstract void Log(LogTypes type, string message, object[] parameters);
        public abstract void Log(LogTypes type, string message, Context context, object[] parameters);
        public abstract void Log(LogTypes type, string message, ILoggable loggedDataObject);
        public abstract void Log(LogTypes type, string message, ILoggable loggedDataObject, Context context);
        public abstract bool IsLoggingEnabled(LogTypes type);
        public abstract bool IsLoggingEnabled(LogTypes type, Context context);
    }
}
