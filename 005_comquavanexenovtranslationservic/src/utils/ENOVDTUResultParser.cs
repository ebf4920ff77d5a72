using System;
using org.w3c.dom;
using com.quavanex.catjsystem.catjsysso;

namespace com.quavanex.enovtranslationservices.utils
{
	/// <summary>
	/// Specialized Utility used by the DTU Manager to parse XML Response from a DTU
	/// </summary>
	public class ENOVDTUResultParser
	{
		/// <summary>
		/// This matches the W3C DOM node type code for a text node.
		/// </summary>
		private const short TEXT_NODE = 3;

		private Document doc;

		/// <summary>Parses the DTU's XML reply; a reply that is not XML leaves no document.</summary>
		public ENOVDTUResultParser(System.String xml)
		{
			try
			{
				com.quavanex.xmlparser.xmlutils.XMLReader reader = new com.quavanex.xmlparser.xmlutils.XMLReader();
				reader.parse(new org.xml.sax.InputSource(new java.io.StringReader(xml)));
				doc = reader.getDocument();
			}
			catch (org.xml.sax.SAXException)
			{
				doc = null;
			}
		}

		/// <returns>the type of the response. typically equal to (single | multisheet | error)</returns>
		public virtual System.String getType()
		{
			if (doc == null)
				return null;
			Element root = doc.getDocumentElement();
			if (root == null)
				return null;
			return root.getAttribute("type");
		}

		/// Convenience method
		/// <returns>true if the document has not been set</returns>
		public virtual bool isDocNull()
		{
			if (doc == null)
				return true;
			return false;
		}

		/// <returns>the names of the sheets of the response as an array. 
		/// returns null if there is any problem.</returns>
		public virtual System.String[] getSheetsNames()
		{
			if (doc == null)
				return null;
			NodeList nl;
			int size;
			System.String[] ret;
			//find the Sheet nodes
			nl = doc.getElementsByTagName("Sheet");
			if (nl == null || nl.getLength() == 0)
				return null;
			size = nl.getLength();
			//get the attributes
			ret = new System.String[size];
			Element e;
			for (int i = 0; i < ret.Length; i++)
			{
				e = (Element) nl.item(i);
				// Skipped entries stay null in the array, so callers can get null elements.
				if (e == null)
					continue;
				ret[i] = e.getAttribute("name");
			}
			return ret;
		}

		/// <returns>the name of the Master sheet. null if not found</returns>
		public virtual System.String getMaster()
		{
			if (doc == null)
				return null;
			NodeList nl;
			//find the name of the master sheet
			nl = doc.getElementsByTagName("Master");
			if (nl == null || nl.getLength() == 0)
				return null;
			Node n = nl.item(0);
			// Only a text first child counts; a master written as an element or comment gives
			// null.
			if (n == null || n.hasChildNodes() == false || n.getFirstChild().getNodeType() != TEXT_NODE)
				return null;
			return n.getFirstChild().getNodeValue();
		}

		/// <returns>a HashTable containing the data of each sheet.
		/// keys are the names of the sheets</returns>
		public virtual java.util.Hashtable getSheetsData()
		{
			if (doc == null)
				return null;
			NodeList nl;
			int size;
			//find all the Sheet nodes
			nl = doc.getElementsByTagName("Sheet");
			if (nl == null || nl.getLength() == 0)
				return null;
			size = nl.getLength();
			java.util.Hashtable ret = new java.util.Hashtable(size);
			Element curE;
			sbyte[] data;
			for (int i = 0; i < size; i++)
			{
				curE = (Element) nl.item(i);
				// Sheets without text content are left out of the table, so it can hold fewer
				// entries than there are Sheet nodes.
				if (curE == null || curE.hasChildNodes() == false || curE.getAttribute("name") == null)
					continue;
				// the data must be Base64 decoded
				data = CATBase64Utils.decode(curE.getFirstChild().getNodeValue());
				//the data thus retrieved must be added to the hashtable
				ret.put(curE.getAttribute("name"), data);
			}
			return ret;
		}

		/// <summary>
		/// Alias (XML-speak) of getType()
		/// </summary>
		public virtual System.String getErrorType()
		{
			return getType();
		}

		/// <returns>the utility's name that threw an error report</returns>
		public virtual System.String getUtilityName()
		{
			if (doc == null)
				return null;
			NodeList nl;
			nl = doc.getElementsByTagName("UtilityName");
			if (nl == null || nl.getLength() == 0)
				return null;
			// This takes the first UtilityName element; any others are ignored.
			Node n = nl.item(0).getFirstChild();
			if (n == null || n.getNodeType() != TEXT_NODE)
				return null;
			return n.getNodeValue();
		}

		/// <returns>the error code given by the utility</returns>
		public virtual System.String getErrorCode()
		{
			if (doc == null)
				return null;
			NodeList nl;
			nl = doc.getElementsByTagName("ErrorCode");
			if (nl == null || nl.getLength() == 0)
				return null;
			// Unlike getUtilityName, the node type is not checked, so a non-text first child
			// returns its DOM node value.
			Node n = nl.item(0).getFirstChild();
			if (n == null)
				return null;
			return n.getNodeValue();
		}
	}
	//End of class ENOVDTUResultParser

}
