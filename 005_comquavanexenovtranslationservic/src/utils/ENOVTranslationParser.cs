using System;
using org.w3c.dom;
using com.quavanex.xmlparser.xmlutils;

namespace com.quavanex.enovtranslationservices.utils
{
	/// <summary>This class works with ENOVTranslationServicesParser
	/// It parses the XML Data attributed to the class.
	/// </summary>
	public class ENOVTranslationParser
	{
		private Document doc = null;

		/// <summary>
		/// Generic Constructor
		/// </summary>
		public ENOVTranslationParser()
		{
			doc = null;
		}
		/// <param name="d">the Xml document to parse</param>
		public ENOVTranslationParser(Document d)
		{
			doc = d;
		}

		//Common requirements
		/// <returns>true if the Document is null</returns>
		public virtual bool isDocNull()
		{
			if (doc == null)
				return true;
			return false;
		}
		/// <returns>the name of the root of the XML</returns>
		public virtual System.String getRootName()
		{
			if (doc != null && doc.getDocumentElement() != null)
				return doc.getDocumentElement().getNodeName();
			return null;
		}
		/// <returns>the attribute "type" of the root</returns>
		public virtual System.String getType()
		{
			// DOM getAttribute returns an empty string for a missing attribute, so this gives ""
			// rather than null when the type is absent.
			if (doc != null && doc.getDocumentElement() != null && doc.getDocumentElement().getAttribute("type") != null)
				return doc.getDocumentElement().getAttribute("type");
			return null;
		}

		//Common response entries

		/// <returns>a string containing the location, null if not found</returns>
		public virtual System.String getLocation()
		{
			return getTextNode("Location");
		}

		/// <returns>a string containing the conversionType, null if not found</returns>
		public virtual System.String getConversionType()
		{
			return getTextNode("ConversionType");
		}

		/// <returns>a string containing the model, null if not found</returns>
		public virtual System.String getModel()
		{
			return getTextNode("Model");
		}

		/// <returns>the viewertype, a default value 3 if not found</returns> 
		public virtual System.Int32 getViewerType()
		{
			System.String viewertype = getTextNode("ViewerType");
			if (viewertype == null)
			{
				System.Console.Out.WriteLine("No ViewerType node found. Returning the default value.");
				// The default of 3 is only used when the node is missing; an empty node returns
				// null text and is treated the same.
				return 3;
			}
			// A value that is not a whole number throws a FormatException here.
			return System.Int32.Parse(viewertype);
		}


		// Requests only

		/// <summary>Requests only</summary>
		/// <returns>a string containing the chosen 3D format, null if not found</returns>
		public virtual System.String getChosen3DFormat()
		{
			// The first Format element whose type is exactly "3D" wins; the match is
			// case-sensitive.
			return getTextNodeWithAttribute("Format", "type", "3D");
		}

		/// <summary>Requests only</summary>
		/// <returns>a string containing the chosen 2D format, null if not found</returns>
		public virtual System.String getChosen2DFormat()
		{
			return getTextNodeWithAttribute("Format", "type", "2D");
		}

		/// <summary>Requests only</summary>
		/// <returns>a string containing the chosen ASM format, null if not found</returns>
		public virtual System.String getChosenASMFormat()
		{
			return getTextNodeWithAttribute("Format", "type", "ASM");
		}

		/// <summary>Requests only</summary>
		/// <returns>the value of the Native node as a boolean, false if node not found</returns>
		public virtual bool isNative()
		{
			return getNodeAsBoolean("Native");
		}

		/// <summary>Requests only</summary>
		/// <returns>the value of the MustDelete node as a boolean, false if node not found</returns>
		public virtual bool isToBeDeleted()
		{
			return getNodeAsBoolean("MustDelete");
		}

		/// <returns>the XML transcript of the doc as a String</returns>
		public override System.String ToString()
		{
			java.io.ByteArrayOutputStream baos = new java.io.ByteArrayOutputStream();
			XMLWriter writer = new XMLWriter(baos);
			writer.print(doc);
			return baos.ToString();
		}


		//the used getters
		private System.String getTextNode(System.String nodeName)
		{
			//getting the specified node
			if (doc != null)
			{
				NodeList nl = doc.getElementsByTagName(nodeName);
				if (nl != null && nl.getLength() > 0)
				{
					//only checking the first of the node's children by default
					Node n = nl.item(0);
					// Only the first matching element is looked at, and only its first child, so
					// split or nested text is partly lost.
					if (n.hasChildNodes())
						return n.getFirstChild().getNodeValue();
				}
			}
			return null;
		}

		private System.String getTextNodeWithAttribute(System.String nodeName, System.String attributeName, System.String attributeValue)
		{
			if (doc != null)
			{
				NodeList nl = doc.getElementsByTagName(nodeName);
				if (nl != null && nl.getLength() > 0)
				{
					for (int i = 0; i < nl.getLength(); i++)
					{
						// This cast assumes every node with the tag name is an element, which
						// getElementsByTagName ensures.
						Element e = (Element) nl.item(i);
						if (e.hasAttribute(attributeName) && attributeValue.Equals(e.getAttribute(attributeName)))
							if (e.hasChildNodes())
								return e.getFirstChild().getNodeValue();
					}
				}
			}
			return null;
		}

		private bool getNodeAsBoolean(System.String nodeName)
		{
			System.String value = this.getTextNode(nodeName);
			if (value != null)
			{	//using Boolean's valueOf method since it handles null values, unlike the Boolean default constructor
				// valueOf is true only for "true", ignoring case; any other text, including "
				// true" with spaces, gives false.
				java.lang.Boolean thisValue = java.lang.Boolean.valueOf(value);
				return thisValue.booleanValue();
			}
			return false;
		}
	}
}
