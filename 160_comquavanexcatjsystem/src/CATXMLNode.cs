using System;
using System.Xml;

namespace com.quavanex.catjsystem
{
	/// <summary>An XML element read from a file or reader: its tag, attributes, children and text.</summary>
	public class CATXMLNode
	{
		private XmlElement _element;

		public CATXMLNode(XmlElement iElement)
		{
			_element = iElement;
		}

		/// <summary>The root element of the file, or null if it cannot be read or parsed.</summary>
		public static CATXMLNode createNode(java.io.File iFile)
		{
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(iFile.getPath());
				return new CATXMLNode(doc.DocumentElement);
			}
			catch (Exception)
			{
				return null;
			}
		}

		public static CATXMLNode createNode(java.io.Reader iReader)
		{
			try
			{
				java.lang.StringBuffer sb = new java.lang.StringBuffer();
				char[] buf = new char[4096];
				int n;
				while ((n = iReader.read(buf)) > 0)
					sb.append(buf, 0, n);
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(sb.ToString());
				return new CATXMLNode(doc.DocumentElement);
			}
			catch (Exception)
			{
				return null;
			}
		}

		public virtual string getTag()
		{
			return _element.Name;
		}

		public virtual bool tagIs(string iTag)
		{
			return _element.Name == iTag;
		}

		public virtual string getAttr(string iName, string iDefault)
		{
			return _element.HasAttribute(iName) ? _element.GetAttribute(iName) : iDefault;
		}

		public virtual string getText()
		{
			return _element.InnerText;
		}

		/// <summary>The child elements, as CATXMLNode.</summary>
		public virtual java.util.Enumeration getChildren()
		{
			java.util.Vector v = new java.util.Vector();
			foreach (XmlNode n in _element.ChildNodes)
				if (n is XmlElement)
					v.addElement(new CATXMLNode((XmlElement)n));
			return v.elements();
		}
	}
}
