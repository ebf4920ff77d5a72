using System;
using System.Xml;

namespace com.quavanex.catjsystem
{
	/// <summary>
	/// An XML element read from a file or a reader: its tag, attributes, children and text. The nodes
	/// made by createNode are CATXmlDefaultNode, which can also be changed and handed to an XML application.
	/// </summary>
	public class CATXMLNode
	{
		protected string _tag;
		protected java.util.Hashtable _attributes = new java.util.Hashtable();
		protected java.util.Vector _children = new java.util.Vector();
		protected string _text = "";

		public CATXMLNode(string iTag)
		{
			_tag = iTag;
		}

		/// <summary>The root element of the file, or null if it cannot be read or parsed.</summary>
		public static CATXMLNode createNode(java.io.File iFile)
		{
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(iFile.getPath());
				return build(doc.DocumentElement);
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
				return build(doc.DocumentElement);
			}
			catch (Exception)
			{
				return null;
			}
		}

		private static catjsyxmlapp.CATXmlDefaultNode build(XmlElement iElement)
		{
			catjsyxmlapp.CATXmlDefaultNode node = new catjsyxmlapp.CATXmlDefaultNode(iElement.Name);
			foreach (XmlAttribute a in iElement.Attributes)
				node._attributes.put(a.Name, a.Value);
			foreach (XmlNode n in iElement.ChildNodes)
				if (n is XmlElement)
					node._children.addElement(build((XmlElement)n));
				else if (n is XmlText || n is XmlCDataSection)
					node._text += n.Value;
			return node;
		}

		public virtual string getTag()
		{
			return _tag;
		}

		public virtual void setTag(string iTag)
		{
			_tag = iTag;
		}

		public virtual bool tagIs(string iTag)
		{
			return _tag == iTag;
		}

		public virtual string getAttr(string iName, string iDefault)
		{
			string v = (string)_attributes.get(iName);
			return v != null ? v : iDefault;
		}

		public virtual java.util.Enumeration getAttributeNames()
		{
			return _attributes.keys();
		}

		public virtual void setAttr(string iName, string iValue)
		{
			_attributes.put(iName, iValue);
		}

		public virtual string getText()
		{
			return _text;
		}

		/// <summary>The child elements.</summary>
		public virtual java.util.Enumeration getChildren()
		{
			return _children.elements();
		}
	}
}
