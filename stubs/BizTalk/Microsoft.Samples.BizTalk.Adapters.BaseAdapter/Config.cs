// Classes of the BizTalk SDK BaseAdapter sample that no part holds, written from part 100's use of them:
// ConfigProperties (adapter settings read from the configuration XML), AdapterException, SystemMessageContext
// (BizTalk's system context properties of a message), BatchMessage and BatchOperationType.
using System;
using System.Xml;
using Microsoft.BizTalk.Component.Interop;
using Microsoft.BizTalk.Message.Interop;

namespace Microsoft.Samples.BizTalk.Adapters.BaseAdapter
{
    public abstract class ConfigProperties
    {
        public delegate ConfigProperties CreateProperties(string uri);

        protected ConfigProperties(string uri) { Uri = uri; }

        public string Uri { get; set; }

        /// <summary>Reads this location's settings from its configuration document.</summary>
        public abstract void LocationConfiguration(XmlDocument configDOM);

        /// <summary>Turns the address of a dynamic send port into the adapter's own; nothing to do by default.</summary>
        public virtual void UpdateUriForDynamicSend() { }

        /// <summary>The text at path; a missing setting throws.</summary>
        public static string Extract(XmlDocument document, string path)
        {
            XmlNode node = document.SelectSingleNode(path);
            if (node == null) throw new AdapterException(string.Format(AdapterException.Error_MissingProperty, path));
            return node.InnerText;
        }

        public static int ExtractInt(XmlDocument document, string path) { return int.Parse(Extract(document, path)); }

        /// <summary>The text at path, or "" when it is not there.</summary>
        public static string IfExistsExtract(XmlDocument document, string path)
        {
            XmlNode node = document.SelectSingleNode(path);
            return node == null ? string.Empty : node.InnerText;
        }

        /// <summary>The number at path, or 0 when it is not there or empty.</summary>
        public static int IfExistsExtractInt(XmlDocument document, string path)
        {
            string s = IfExistsExtract(document, path);
            return s.Length == 0 ? 0 : int.Parse(s);
        }

        /// <summary>The adapter's configuration XML, kept in the bag under "AdapterConfig"; a bag without it throws.</summary>
        public static XmlDocument ExtractConfigDom(IPropertyBag config)
        {
            XmlDocument doc = IfExistsExtractConfigDom(config);
            if (doc == null) throw new AdapterException(string.Format(AdapterException.Error_MissingProperty, "AdapterConfig"));
            return doc;
        }

        public static XmlDocument IfExistsExtractConfigDom(IPropertyBag config)
        {
            object value = null;
            if (config != null) config.Read("AdapterConfig", out value, 0);
            string xml = value as string;
            if (string.IsNullOrEmpty(xml)) return null;
            XmlDocument doc = new XmlDocument { XmlResolver = null };
            doc.LoadXml(xml);
            return doc;
        }
    }

    [Serializable]
    public class AdapterException : ApplicationException
    {
        public const string Error_ErrorThresholdExceeded = "The receive location {0} reached its error threshold and is being shut down.";
        public const string Error_MissingProperty = "The adapter configuration has no value for {0}.";
        public AdapterException(string message) : base(message) { }
        public AdapterException(string message, Exception inner) : base(message, inner) { }
        protected AdapterException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }

    /// <summary>BizTalk's system properties of a message, read and written in its context.</summary>
    public class SystemMessageContext
    {
        public const string SystemPropertiesNamespace = "http://schemas.microsoft.com/BizTalk/2003/system-properties";
        readonly IBaseMessageContext context;
        public SystemMessageContext(IBaseMessageContext context) { this.context = context; }

        string Get(string name) { return (string)context.Read(name, SystemPropertiesNamespace); }
        void Set(string name, object value) { context.Write(name, SystemPropertiesNamespace, value); }

        public string InboundTransportLocation { get { return Get("InboundTransportLocation"); } set { Set("InboundTransportLocation", value); } }
        public string InboundTransportType { get { return Get("InboundTransportType"); } set { Set("InboundTransportType", value); } }
        public string OutboundTransportLocation { get { return Get("OutboundTransportLocation"); } set { Set("OutboundTransportLocation", value); } }
        public string OutboundTransportType { get { return Get("OutboundTransportType"); } set { Set("OutboundTransportType", value); } }
        public int RetryCount { get { return Convert.ToInt32(context.Read("RetryCount", SystemPropertiesNamespace) ?? 0); } set { Set("RetryCount", value); } }
        /// <summary>Minutes between retries.</summary>
        public int RetryInterval { get { return Convert.ToInt32(context.Read("RetryInterval", SystemPropertiesNamespace) ?? 0); } set { Set("RetryInterval", value); } }
    }

    public enum BatchOperationType { Submit, Delete, Resubmit, MoveToSuspendQ, MoveToNextTransport, SubmitRequest, SubmitResponse }

    public class BatchMessage
    {
        public BatchMessage(IBaseMessage message, object userData, BatchOperationType oppType)
        {
            Message = message; UserData = userData; OperationType = oppType;
        }
        public IBaseMessage Message { get; private set; }
        public object UserData { get; private set; }
        public BatchOperationType OperationType { get; private set; }
    }
}
