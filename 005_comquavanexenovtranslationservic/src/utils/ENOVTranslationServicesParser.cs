/*
 * Reads fields of a translation request from an XML DOM document, which is set by a constructor or
 * replaced by parse. Most getters go through getAttributeValueFromNode, which takes the first
 * element with the given tag anywhere in the document and returns its named attribute, or null if
 * any step is missing. getDefinitionType and getOS map string values onto the int constants below.
 * getEncodedData and getParameters first check the definition type, so they only answer for Stream
 * and DMU requests.
 */
using System;
using System.Collections;

using com.quavanex.PPRNBbase;
using com.quavanex.PPRNBbase.utils;
using com.quavanex.xmlparser.xmlutils;

using java.io;
using org.w3c.dom;
using org.xml.sax;

namespace com.quavanex.enovtranslationservices.utils
{
	/// <summary>
	///  Description of the Translation Services' XML input.
	/// </summary>
	/// <since>V5R15</since>
	public class ENOVTranslationServicesParser
	{
		/// <summary>
		/// Codes from getDefinitionType; any other value, including a missing DefinitionType
		/// element, gives -1.
		/// </summary>
		public const int TYPE_PATH = 1;
		public const int TYPE_STREAM = 2;
		public const int TYPE_DMU = 3;
		public const int TYPE_URL = 4;

		/// <summary>
		/// Codes from getOS; a missing OS value gives OS_ALL, an unknown one gives -1.
		/// </summary>
		public const int OS_WINDOWS = 1;
		public const int OS_UNIX = 2;
		public const int OS_ALL = 0;

		Document doc;

		public ENOVTranslationServicesParser()
		{
			doc = null;
		}

		public ENOVTranslationServicesParser(Document d)
		{
			doc = d;
		}

		public virtual void parse(String s)
		{
			com.quavanex.xmlparser.xmlutils.XMLReader reader = new com.quavanex.xmlparser.xmlutils.XMLReader();
			// The text is wrapped in a StringReader, so s is parsed as XML content, not as a file
			// name.
			reader.parse(new InputSource(new StringReader(s)));
			doc = reader.getDocument();
		}

		public virtual bool isDocNull()
		{
			if (doc == null)
				return true;
			else
				return false;
		}

		public virtual String getRootName()
		{
			if (doc != null && doc.getDocumentElement() != null)
				return doc.getDocumentElement().getNodeName();
			else
				return null;
		}

		public virtual String getVersion()
		{
			if (doc != null && doc.getDocumentElement() != null && doc.getDocumentElement().getAttribute("Version") != null)
				return doc.getDocumentElement().getAttribute("Version");
			else
				return null;
		}

		public virtual String getName()
		{
			return this.getAttributeValueFromNode("Name", "value");
		}

		public virtual String getProcess()
		{
			return this.getAttributeValueFromNode("Process", "value");
		}

		public virtual String getId()
		{
			return this.getAttributeValueFromNode("Id", "value");
		}

		public virtual int getDefinitionType()
		{
			String type = this.getAttributeValueFromNode("DefinitionType", "value");
			// The match is case-sensitive: "path" gives -1, whereas getOS lowercases its value
			// first.
			if ("Path".Equals(type))
				return TYPE_PATH;
			else if ("Stream".Equals(type))
				return TYPE_STREAM;
			else if ("DMU".Equals(type))
				return TYPE_DMU;
			else if ("Url".Equals(type))
				return TYPE_URL;
			else
				return -1;
		}

		public virtual String getOSAsString()
		{
			return this.getAttributeValueFromNode("OS", "value");
		}

		public virtual int getOS()
		{
			String value = this.getAttributeValueFromNode("OS", "value");
			// With no OS value the request applies to all systems; otherwise "Windows" lowercases
			// to "windows" and gives OS_WINDOWS, while "Linux" gives -1.
			if (value == null)
				return OS_ALL;
			else
				value = value.ToLower();
			if (value.Equals("windows"))
				return OS_WINDOWS;
			else if (value.Equals("unix"))
				return OS_UNIX;
			else
				return -1;
		}

		public virtual String getPath()
		{
			// The attribute value goes through EncodeDecodeString.encode, so callers get the
			// encoded form, not the raw text.
			return EncodeDecodeString.encode(this.getAttributeValueFromNode("Path", "value"));
		}

		public virtual String getURL()
		{
			return this.getAttributeValueFromNode("Url", "value");
		}

		public virtual String getExtension()
		{
			return this.getAttributeValueFromNode("Extension", "value");
		}

		public virtual String getMatrix()
		{
			return this.getAttributeValueFromNode("Matrix", "value");
		}

		public virtual String getEncodedData()
		{
			// Data counts only for Stream definitions; for any other type this returns null even
			// when a Data element exists.
			if (this.getDefinitionType() != TYPE_STREAM)
				return null;

			return this.getAttributeValueFromNode("Data", "value");
		}

		public virtual java.util.Hashtable getParameters()
		{
			if (this.getDefinitionType() != TYPE_DMU)
				return null;

			// Only the first Parameters element is read. Each child with a non-empty name
			// attribute adds an entry, and its value is "" when it has no value attribute. A
			// repeated name overwrites the earlier entry.
			java.util.Hashtable parameters = new java.util.Hashtable();
			NodeList parametersNodeList = doc.getElementsByTagName("Parameters");
			if (parametersNodeList == null)
				return null;
			int length = parametersNodeList.getLength();
			if (length == 0)
				return null;
			//should have only one Parameter node
			Node parametersNode = parametersNodeList.item(0);

			NodeList nodeList = parametersNode.getChildNodes();
			length = nodeList.getLength();
			if (nodeList == null || length == 0)
				return null;
			for (int i = 0; i < length; i++)
			{
				Node node = nodeList.item(i);
				if (node == null)
					continue;
				NamedNodeMap attributes = node.getAttributes();
				// Text children such as whitespace have no attributes, so the DOM gives null and
				// they are skipped.
				if (attributes == null || attributes.getLength() == 0)
					continue;
				Node name = attributes.getNamedItem("name");
				if (name != null)
				{
					String nameStr = name.getNodeValue();
					Node valueNode = attributes.getNamedItem("value");
					String value = "";
					if (valueNode != null)
						value = valueNode.getNodeValue();
					if (nameStr.Length > 0)
						parameters.put(nameStr, value);
				}
			}

			// An empty result comes back as null, not as an empty table, so callers test only for
			// null.
			if (parameters.isEmpty())
				return null;

			return parameters;
		}

		public virtual String[] getTemporaryFile()
		{
			NodeList tmpNode = doc.getElementsByTagName("TemporaryFile");
			if (tmpNode == null || tmpNode.getLength() == 0)
				return null;
			Node node = tmpNode.item(0);
			// The first child must be text: <TemporaryFile extension="x">name</TemporaryFile>
			// gives {"name", "x"}.
			if (node == null || !node.hasChildNodes() || node.getFirstChild() == null || node.getFirstChild().getNodeType() != Node.TEXT_NODE)
				return null;
			String ext = ((org.w3c.dom.Element) node).getAttribute("extension");
			String[] ret = new String[2];
			ret[0] = node.getFirstChild().getNodeValue();
			ret[1] = ext;
			return ret;
		}

		public override String ToString()
		{
			// Serializes the whole document into an in-memory buffer and returns it as text.
			ByteArrayOutputStream bytes = new ByteArrayOutputStream();
			XMLWriter writer = new XMLWriter(bytes);
			writer.print(doc);
			return bytes.ToString();
		}

		private String getAttributeValueFromNode(String nodeName, String attrName)
		{
			if (doc == null)
				return null;

			NodeList nodes = doc.getElementsByTagName(nodeName);
			if (nodes == null || nodes.getLength() == 0)
				return null;

			// Only the first match in document order is used, however deeply it is nested.
			Node node = nodes.item(0);

			NamedNodeMap atts = node.getAttributes();
			if (atts == null || atts.getLength() == 0)
				return null;

			Node att = atts.getNamedItem(attrName);
			if (att == null)
				return null;

			return att.getNodeValue();
		}
	}
}
