using System;
using org.w3c.dom;
using com.quavanex.catjsystem.catjsysso;
using com.quavanex.xmlparser.xmlutils;

namespace com.quavanex.enovtranslationservices.utils
{
	/// <summary>
	/// Specialized Utility for the creation of the DTU XML Message
	/// </summary>
	public class ENOVDTUXMLBuilder
	{
		private Document doc;

		private Element root;

		public ENOVDTUXMLBuilder()
		{
			//create an empty document
			XMLServices xtools = new XMLServices();
			doc = xtools.createDocumentImpl();
			root = doc.createElement("DTU");
			// Every message built here is typed as a tessellation request; callers only add
			// children to this root.
			root.setAttribute("type", "Tessellation request");
			doc.appendChild(root);
		}
		/// <summary>
		/// Convenience method
		/// Will call addNode(String nodeName, String textValue) by encoding data with CATBase64Utils.encode
		/// </summary>
		/// <param name="nodeName">the name of the node to add</param>
		/// <param name="data">the data to encode and add</param>
		public virtual void addBinaryData(System.String nodeName, sbyte[] data)
		{
			addNode(nodeName, CATBase64Utils.encode(data));
		}

		/// <summary>
		/// Adds a Command node with the given type as attribute to the root.
		/// </summary>
		/// <param name="type">the type of the command</param>
		public virtual void addCommand(System.String type)
		{
			Element e = doc.createElement("Command");
			e.setAttribute("type", type);
			root.appendChild(e);
		}

		/// <summary>
		/// Add a Node with a name of nodeName to the root. Will also add value in the text node of this node.
		/// </summary>
		/// <param name="nodeName">the name of the node to create and add</param>
		/// <param name="textValue">the value of the Text inside the node</param>
		public virtual void addNode(System.String nodeName, System.String textValue)
		{
			Element e = doc.createElement(nodeName);
			// A null or empty value gives an element with no text child.
			if (textValue != null && textValue.Length > 0)
			{
				Text t = doc.createTextNode(textValue);
				e.appendChild(t);
			}
			root.appendChild(e);
		}

		/// <summary>
		/// Add a node to the resulting XML with the given nodeName name, with the given textValue as text
		/// value of this node, and with an attribute named attributeName and of the given value.
		/// </summary>
		/// <param name="nodeName">the name of the node</param>
		/// <param name="textNodeValue">the textNodeValue for the node</param>
		/// <param name="attributeName">the name of the attribute of the node</param>
		/// <param name="attributeValue">the value of the attribute</param>
		public virtual void addNodeWithAttribute(System.String nodeName, System.String textNodeValue, System.String attributeName, System.String attributeValue)
		{
			Element node = doc.createElement(nodeName);
			// The attribute is only set when both its name and value are non-empty.
			if (attributeName != null && attributeName.Length > 0 && attributeValue != null && attributeValue.Length > 0)
				node.setAttribute(attributeName, attributeValue);
			// An empty string still adds a text node here, unlike addNode.
			if (textNodeValue != null)
			{
				Text text = doc.createTextNode(textNodeValue);
				node.appendChild(text);
			}
			root.appendChild(node);
		}

		/// <summary>
		/// Adds the parameters to the root of this document.
		/// </summary>
		/// <param name="parameters">a Hashtable whose key is the parameter name and value is the parameter value</param>
		public virtual void addParameters(java.util.Hashtable parameters)
		{
			Element e = doc.createElement("Parameters");
			// Hashtable key order is not defined, so the Parameter elements can come out in any
			// order.
			java.util.Enumeration keys = parameters.keys();
			while (keys.hasMoreElements())
			{
				System.String par = (System.String) keys.nextElement();
				System.String val = (System.String) parameters.get(par);
				Element curE = doc.createElement("Parameter");
				// An empty parameter name gives a Parameter element without a name attribute.
				if (par.Length > 0)
					curE.setAttribute("name", par);
				Text t = doc.createTextNode(val);
				curE.appendChild(t);
				e.appendChild(curE);
			}
			root.appendChild(e);
		}

		/// <summary>
		/// Checks whether the object has been built or not
		/// </summary>
		/// <returns>true if the document element of doc is null. false otherwise</returns>
		public virtual bool isEmpty()
		{
			// The constructor always appends a root, so this is false for any builder built
			// through it.
			if (doc.getDocumentElement() == null)
				return true;
			return false;
		}
		/// <returns>the XML representation of this document as a String</returns>
		public override System.String ToString()
		{
			java.io.ByteArrayOutputStream baos = new java.io.ByteArrayOutputStream();
			XMLWriter writer = new XMLWriter(baos);
			writer.print(doc);
			return baos.ToString();
		}

		/// <returns>the XML representation of this document as bytes</returns>
		public virtual sbyte[] getBytes()
		{
			java.io.ByteArrayOutputStream baos = new java.io.ByteArrayOutputStream();
			XMLWriter writer = new XMLWriter(baos);
			writer.print(doc);
			return baos.toByteArray();
		}
	}
}
