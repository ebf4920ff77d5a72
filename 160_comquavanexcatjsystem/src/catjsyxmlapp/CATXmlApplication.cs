using System;
using System.Reflection;
using System.Text;
using System.Xml;

namespace com.quavanex.catjsystem.catjsyxmlapp
{
	/// <summary>An object an XML application reads or writes: it holds its child objects.</summary>
	public interface ICATXml
	{
		void addChild(ICATXml child);
		java.util.Enumeration getChildren();
	}

	/// <summary>A node of a tag no class is registered for.</summary>
	public class CATXmlDefaultNode : CATXMLNode, ICATXml
	{
		public CATXmlDefaultNode(string iTag) : base(iTag)
		{
		}

		public virtual void addChild(ICATXml child)
		{
			_children.addElement(child);
		}

		public virtual string getAttributeValue(string iName)
		{
			return getAttr(iName, null);
		}
	}

	/// <summary>
	/// How a class maps to its XML element: attributes read and written through getter/setter
	/// methods taking strings, and a field holding the element's text.
	/// </summary>
	public class CATXmlElement
	{
		internal string _tag;
		internal Type _type;
		internal string _valueField;
		internal java.util.Vector _attributes = new java.util.Vector();

		public CATXmlElement(string iTag, Type iType)
		{
			_tag = iTag;
			_type = iType;
		}

		public virtual void setValue(string iFieldName)
		{
			_valueField = iFieldName;
		}

		public virtual void addAttribute(string iName, string iGetter, string iSetter, bool iRequired)
		{
			_attributes.addElement(new string[] { iName, iGetter, iSetter, iRequired ? "1" : "0" });
		}
	}

	/// <summary>
	/// Reads XML into objects and writes them back. A class is registered under its tag; its public
	/// static contributeToXmlApplication(CATXmlElement) describes its attributes, and it is made with
	/// its (ICATXml parent) constructor. Elements of unregistered tags become CATXmlDefaultNode.
	/// </summary>
	public class CATXmlApplication
	{
		private java.util.Hashtable _byTag = new java.util.Hashtable();
		private java.util.Hashtable _byType = new java.util.Hashtable();
		private string _location;

		public virtual void register(string iTag, Type iType)
		{
			CATXmlElement element = new CATXmlElement(iTag, iType);
			MethodInfo contribute = iType.GetMethod("contributeToXmlApplication", BindingFlags.Public | BindingFlags.Static, null, new Type[] { typeof(CATXmlElement) }, null);
			if (contribute != null)
				contribute.Invoke(null, new object[] { element });
			_byTag.put(iTag, element);
			_byType.put(iType, element);
		}

		/// <summary>The folder relative file names are read from; null for none.</summary>
		public virtual void setXmlLocation(string iLocation)
		{
			_location = iLocation;
		}

		public virtual object readXmlFile(string iFileName)
		{
			string path = _location == null ? iFileName : System.IO.Path.Combine(_location, iFileName);
			return readXmlStream(new java.io.FileReader(path));
		}

		/// <summary>The object of the root element; throws CATRuntimeError on a missing required attribute.</summary>
		public virtual object readXmlStream(java.io.Reader iReader)
		{
			CATXMLNode root = CATXMLNode.createNode(iReader);
			if (root == null)
				throw new CATRuntimeError("Unreadable XML stream");
			return make(root, null);
		}

		private ICATXml make(CATXMLNode iNode, ICATXml iParent)
		{
			CATXmlElement element = (CATXmlElement)_byTag.get(iNode.getTag());
			if (element == null)
			{
				return (CATXmlDefaultNode)iNode;
			}
			ConstructorInfo ctor = element._type.GetConstructor(new Type[] { typeof(ICATXml) });
			ICATXml obj = (ICATXml)(ctor != null ? ctor.Invoke(new object[] { iParent }) : Activator.CreateInstance(element._type));
			for (int i = 0; i < element._attributes.size(); i++)
			{
				string[] a = (string[])element._attributes.elementAt(i);
				string value = iNode.getAttr(a[0], null);
				if (value == null)
				{
					if (a[3] == "1")
						throw new CATRuntimeError("Attribute " + a[0] + " missing on " + iNode.getTag());
					continue;
				}
				element._type.GetMethod(a[2], new Type[] { typeof(string) }).Invoke(obj, new object[] { value });
			}
			if (element._valueField != null)
				element._type.GetField(element._valueField).SetValue(obj, iNode.getText());
			for (java.util.Enumeration e = iNode.getChildren(); e.hasMoreElements(); )
				obj.addChild(make((CATXMLNode)e.nextElement(), obj));
			return obj;
		}

		/// <summary>The XML text of the object and its children (indented when iIndent).</summary>
		public virtual string getXml(object iObject, bool iIndent)
		{
			StringBuilder sb = new StringBuilder();
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.OmitXmlDeclaration = true;
			settings.Indent = iIndent;
			using (XmlWriter w = XmlWriter.Create(sb, settings))
				write(w, iObject);
			return sb.ToString();
		}

		private void write(XmlWriter w, object iObject)
		{
			CATXmlElement element = null;
			for (Type t = iObject.GetType(); element == null && t != null; t = t.BaseType)
				element = (CATXmlElement)_byType.get(t);
			CATXMLNode node = iObject as CATXMLNode;
			w.WriteStartElement(element != null ? element._tag : node != null ? node.getTag() : iObject.GetType().Name);
			if (element != null)
			{
				for (int i = 0; i < element._attributes.size(); i++)
				{
					string[] a = (string[])element._attributes.elementAt(i);
					object v = element._type.GetMethod(a[1], Type.EmptyTypes).Invoke(iObject, null);
					if (v != null)
						w.WriteAttributeString(a[0], v.ToString());
				}
				if (element._valueField != null)
					w.WriteString("" + element._type.GetField(element._valueField).GetValue(iObject));
			}
			else if (node != null)
			{
				for (java.util.Enumeration e = node.getAttributeNames(); e.hasMoreElements(); )
				{
					string name = (string)e.nextElement();
					w.WriteAttributeString(name, node.getAttr(name, ""));
				}
				w.WriteString(node.getText());
			}
			java.util.Enumeration children = iObject is ICATXml ? ((ICATXml)iObject).getChildren() : null;
			while (children != null && children.hasMoreElements())
				write(w, children.nextElement());
			w.WriteEndElement();
		}
	}
}
