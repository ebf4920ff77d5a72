/*
 * Loads a whole XML source into an XmlDocument and exposes a movable current-node cursor that the
 * mapping strategies share: callers set CurrentNode before delegating, and strategies read the
 * name and children of that node. Close releases the underlying XmlTextReader.
 */
using System.IO;
using System.Xml;

namespace JalvoVan.Std.Bom.Maps.Strategy
{
	public class XMLReader : IXMLReader
	{

		private XmlTextReader xmlTextReader;
		private XmlDocument xmlDocument; 

		private XmlNode currentXmlNode;  

		public XMLReader(string xmlFile)
		{
			xmlTextReader = new XmlTextReader(xmlFile);
			// Without whitespace nodes, the positional reads such as ChildNodes[0] done by the
			// strategies see only the meaningful nodes.
			xmlTextReader.WhitespaceHandling = WhitespaceHandling.None;
			// With no resolver, external DTDs and entities are not fetched.
			xmlTextReader.XmlResolver = null;

			xmlDocument = new XmlDocument();
			xmlDocument.Load(xmlTextReader);
	
			currentXmlNode = xmlDocument.FirstChild; 	
		}

		public XMLReader(string xmlFile, XmlNodeType nodeType, XmlParserContext context)
		{
			xmlTextReader = new XmlTextReader(xmlFile, nodeType, context);
			xmlTextReader.WhitespaceHandling = WhitespaceHandling.None;
			xmlTextReader.XmlResolver = null;

			xmlDocument = new XmlDocument();
			xmlDocument.Load(xmlTextReader);
	
			currentXmlNode = xmlDocument.FirstChild; 	
		}

		public XMLReader(TextReader reader)
		{
			xmlTextReader = new XmlTextReader(reader);
			xmlTextReader.WhitespaceHandling = WhitespaceHandling.None;
			xmlTextReader.XmlResolver = null;

			xmlDocument = new XmlDocument();

			try
			{
				xmlDocument.Load(xmlTextReader);
			}
			catch (System.Xml.XmlException)
			{
				// On malformed input the cursor becomes an empty XmlDocument, whose name is
				// "#document" and which has no children, so the storage strategy then returns an
				// empty storage.
				currentXmlNode = new XmlDocument();
				return;
			}	
			currentXmlNode = xmlDocument.FirstChild; 	

		}

		public string GetName()
		{
			return currentXmlNode.Name;
		}

		public XmlNodeList GetChilds()
		{
			return currentXmlNode.ChildNodes;
		}

		public XmlNode CurrentNode
		{
			set
			{
				currentXmlNode = value;
			}

			get
			{
				return currentXmlNode;
			}
		}

		public void Move()
		{
			// At the last sibling this sets the cursor to null.
			currentXmlNode = currentXmlNode.NextSibling;
		}

		public void Close()
		{
			xmlTextReader.Close();
		}
	}
}
