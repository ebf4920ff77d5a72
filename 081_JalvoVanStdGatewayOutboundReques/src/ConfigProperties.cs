/*
 * Keeps named settings in an XmlDocument. The indexer reads the text of the first Property element
 * whose Name matches, and on write it updates that element or appends a new one under the root.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml;
using JalvoVan.Std.Gateway.Interfaces;

namespace JalvoVan.Std.Gateway.OutboundRequest
{
	/// <summary>
	/// Connector parameters kept as &lt;Config&gt;&lt;Property Name="..."&gt;value&lt;/Property&gt;&lt;/Config&gt;;
	/// a name not present reads as null.
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public class ConfigProperties : IConfigProperties
	{
		private XmlDocument m_ConfigXml = new XmlDocument();

		public ConfigProperties(string configXml)
		{
			// Null or whitespace-only input starts from an empty Config element, and malformed XML
			// makes LoadXml throw.
			m_ConfigXml.LoadXml(null == configXml || 0 == configXml.Trim().Length ? "<Config/>" : configXml);
		}

		public XmlDocument ConfigXml
		{
			get { return m_ConfigXml; }
		}

		public object this[string name]
		{
			get
			{
				XmlNode node = Property(name);
				return null == node ? null : node.InnerText;
			}
			set
			{
				XmlElement node = (XmlElement)Property(name);
				if (null == node)
				{
					node = m_ConfigXml.CreateElement("Property");
					node.SetAttribute("Name", name);
					m_ConfigXml.DocumentElement.AppendChild(node);
				}
				// A null value is stored as empty text, so it reads back as "" rather than null.
				node.InnerText = Convert.ToString(value);
			}
		}

		private XmlNode Property(string name)
		{
			// GetElementsByTagName searches all descendants in document order, so the first match
			// wins.
			foreach (XmlElement node in m_ConfigXml.DocumentElement.GetElementsByTagName("Property"))
				if (node.GetAttribute("Name") == name)
					return node;
			return null;
		}

		public string DisplayProperty
		{
			get { return m_ConfigXml.OuterXml; }
		}
	}
}
