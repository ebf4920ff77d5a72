namespace JalvoVan.Std.Foundation
{
	using System.Xml;

	/// <summary>
	/// Helper methods for creating and selecting xml nodes.
	/// </summary>
	public class XmlUtilities
	{
		public const string PrefixDelimiter = ":";

		/// <summary>
		/// Creates an element node with the specified name and inner text.
		/// </summary>
		public static XmlNode GetXmlNodeWithData(XmlDocument parentXmlDoc,string nodeName, string nodeInnerText)
		{
			// The new node is created in the document's namespace but is not appended; the caller
			// must insert it.
			XmlNode returnNode =  parentXmlDoc.CreateNode(XmlNodeType.Element, nodeName, parentXmlDoc.NamespaceURI);
			// Setting InnerText escapes markup characters, so text such as "a<b" is stored as text
			// and not parsed as child elements.
			returnNode.InnerText = nodeInnerText;

			return returnNode;

		}

		/// <summary>
		/// Get all nodes that match the specified node name.
		/// </summary>
		/// <param name="parentNode">An XmlNode object containing the child nodes to search.</param>
		/// <param name="nodeName">The name of the XML element node to match. The XPath query matches all child elements with this name.</param>
		/// <param name="prefix">The prefix used to prefix namespaces and elements used in the XPath expression.</param>
		/// <param name="namespaceManager">The namespaces used to prefix namespaces to resolve and elements to select.</param>
		/// <returns>An XmlNodeList containing a collection of nodes matching the XPath is returned.</returns>
		public static XmlNodeList GetNodesFrom(XmlNode parentNode, string nodeName, string prefix, XmlNamespaceManager namespaceManager)
		{
			XmlNodeList returnNodes = null;
			if (parentNode != null && !Utilities.IsStringNullOrEmpty(nodeName))
			{
				// A prefix is applied only when both prefix and manager are given; with prefix "p"
				// and nodeName "Item" the query is "p:Item".
				if (!Utilities.IsStringNullOrEmpty(prefix) && namespaceManager != null) 
				{
					string xpath = prefix + PrefixDelimiter + nodeName;
					returnNodes = parentNode.SelectNodes(xpath, namespaceManager);
				}
				else
				{
					// Without a usable prefix the bare name is queried, which matches only
					// elements with no namespace.
					returnNodes = parentNode.SelectNodes(nodeName, namespaceManager);
				}
			}
			return returnNodes;
		}

		
		/// <summary>
		/// Get the first node that matches the specified node name.
		/// </summary>
		/// <param name="parentNode">An XmlNode object containing the child node to search.</param>
		/// <param name="nodeName">The name of the element for which to search.</param>
		/// <param name="prefix">The prefix used to prefix namespaces and elements used in the XPath expression.</param>
		/// <param name="namespaceManager">The namespaces used to prefix namespaces to resolve and elements to select.</param>
		/// <returns>An XmlNode containing the  XmlNode representing the first node that matches the XPath query or null.</returns>
		public static XmlNode GetSingleNodeFrom(XmlNode parentNode, string nodeName, string prefix, XmlNamespaceManager namespaceManager)
		{
			XmlNode returnNode = null;
			if (parentNode != null && !Utilities.IsStringNullOrEmpty(nodeName))
			{
				if (!Utilities.IsStringNullOrEmpty(prefix) && namespaceManager != null) 
				{
					string xpath = prefix + PrefixDelimiter + nodeName;
					returnNode = parentNode.SelectSingleNode(xpath, namespaceManager);
				}
				else 
				{
					returnNode = parentNode.SelectSingleNode(nodeName, namespaceManager);
				}
			}
			return returnNode;
		}
	}
}
