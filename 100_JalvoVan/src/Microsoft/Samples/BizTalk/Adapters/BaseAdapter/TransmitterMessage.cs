/*
 * Wraps one outbound message. It takes the destination from the message context and builds its
 * configuration on first access: it reads the AdapterConfig XML from the message context and runs
 * it through the properties factory and LocationConfiguration.
 */
using System.Xml;
using Microsoft.BizTalk.Message.Interop;

namespace Microsoft.Samples.BizTalk.Adapters.BaseAdapter
{
	public class TransmitterMessage
	{
		private IBaseMessage         m_message;
		private ConfigProperties     m_properties;
		private string               m_propertyNamespace;
		private SystemMessageContext m_context;
		protected string             m_uri;
		private ConfigProperties.CreateProperties m_createProperties;

		public virtual ConfigProperties CreateProperties()
		{
			return null;
		}

		public TransmitterMessage(IBaseMessage message, string propertyNamespace, ConfigProperties.CreateProperties createProperties)
		{
			m_message = message;
			m_propertyNamespace = propertyNamespace;
			m_context = new SystemMessageContext(m_message.Context);
			// This address is the URI that the properties factory receives.
			m_uri = m_context.OutboundTransportLocation;
			m_createProperties = createProperties;
		}

		public IBaseMessage Message
		{
			get { return m_message; }
			set { m_message = value; }
		}

		public ConfigProperties Properties
		{
			get
			{
				// If AdapterConfig is missing, the properties stay null and every later get tries
				// again and returns null.
				if (m_properties == null)
					LoadConfiguration();
				return m_properties;
			}
		}

		private void LoadConfiguration()
		{
			string config = (string)m_message.Context.Read("AdapterConfig", m_propertyNamespace);
			if (config != null)
			{
				XmlDocument configDOM = new XmlDocument();
				// With a null resolver, no external DTDs or entities are fetched while parsing.
				configDOM.XmlResolver = null;
				configDOM.LoadXml(config);
				m_properties = m_createProperties(m_uri);
				m_properties.LocationConfiguration(configDOM);
			}
		}
	}
}
