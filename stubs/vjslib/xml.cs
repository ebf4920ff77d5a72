// Replacement for the J# runtime (vjslib): javax.xml.namespace (QName), org.w3c.dom over System.Xml,
// org.xml.sax (InputSource, exceptions), and the java.awt namespaces the code imports.
using System.Runtime.CompilerServices;
using Sys = global::System;
using SX = global::System.Xml;

namespace javax.xml.@namespace
{
    public class QName
    {
        readonly string ns, local, prefix;
        public QName(string localPart) : this("", localPart, "") { }
        public QName(string namespaceURI, string localPart) : this(namespaceURI, localPart, "") { }
        public QName(string namespaceURI, string localPart, string prefix)
        {
            ns = namespaceURI ?? ""; local = localPart ?? throw new java.lang.IllegalArgumentException("local part cannot be \"null\" when creating a QName");
            this.prefix = prefix ?? throw new java.lang.IllegalArgumentException("prefix cannot be \"null\" when creating a QName");
        }
        public string getNamespaceURI() => ns;
        public string getLocalPart() => local;
        public string getPrefix() => prefix;
        /// <summary>valueOf: "{namespace}local" or "local".</summary>
        public static QName valueOf(string s)
        {
            if (s == null) throw new java.lang.IllegalArgumentException("cannot create QName from \"null\" or \"\" String");
            if (s.Length == 0 || s[0] != '{') return new QName("", s, "");
            int e = s.IndexOf('}');
            if (e < 0) throw new java.lang.IllegalArgumentException("cannot create QName from \"" + s + "\", missing closing \"}\"");
            return new QName(s.Substring(1, e - 1), s.Substring(e + 1), "");
        }
        public override bool Equals(object o) => o is QName q && q.ns == ns && q.local == local;
        public override int GetHashCode() => ns.GetHashCode() ^ local.GetHashCode();
        public override string ToString() => ns.Length == 0 ? local : "{" + ns + "}" + local;
    }

    /// <summary>Named by the callers' imports only.</summary>
    public interface NamespaceContext { }
}

namespace org.xml.sax
{
    [Sys.Serializable] public class SAXException : java.lang.Exception
    {
        readonly Sys.Exception inner;
        public SAXException(string m) : base(m) { }
        public SAXException(Sys.Exception e) : base(e) { inner = e; }
        public SAXException(string m, Sys.Exception e) : base(m, e) { inner = e; }
        public virtual Sys.Exception getException() => inner;
    }
    /// <summary>The SAX input source the parsers take: a character stream.</summary>
    public class InputSource
    {
        /// <summary>
        /// Holds only a character stream; the SAX InputSource can also carry a byte stream, an
        /// encoding, a system id and a public id, which this stub lacks.
        /// </summary>
        readonly java.io.Reader reader;
        public InputSource(java.io.Reader characterStream) { reader = characterStream; }
        public virtual java.io.Reader getCharacterStream() => reader;
    }
    [Sys.Serializable] public class SAXParseException : SAXException
    {
        /// <summary>
        /// Line and column go only into the message text; the SAX class keeps them as separate
        /// values read through getLineNumber and getColumnNumber, which this stub does not have.
        /// </summary>
        public SAXParseException(string m, int line, int column) : base(m + " (line " + line + ", column " + column + ")") { }
    }
}

namespace org.w3c.dom
{
    public interface NodeList { Node item(int i); int getLength(); }
    public interface NamedNodeMap { Node item(int i); int getLength(); Node getNamedItem(string name); }

    [Sys.Serializable] public class DOMException : java.lang.RuntimeException
    {
        public const short INDEX_SIZE_ERR = 1, HIERARCHY_REQUEST_ERR = 3, WRONG_DOCUMENT_ERR = 4, INVALID_CHARACTER_ERR = 5, NOT_FOUND_ERR = 8, NOT_SUPPORTED_ERR = 9;
        public short code;
        public DOMException(short code, string m) : base(m) { this.code = code; }
    }

    /// <summary>
    /// The DOM node over a System.Xml node. Java's DOM types are interfaces with constants (Node.TEXT_NODE);
    /// net48 cannot declare constants in C# interfaces, so they are classes here, one view object per System.Xml node.
    /// </summary>
    public class Node
    {
        public const short ELEMENT_NODE = 1, ATTRIBUTE_NODE = 2, TEXT_NODE = 3, CDATA_SECTION_NODE = 4, ENTITY_REFERENCE_NODE = 5, ENTITY_NODE = 6,
            PROCESSING_INSTRUCTION_NODE = 7, COMMENT_NODE = 8, DOCUMENT_NODE = 9, DOCUMENT_TYPE_NODE = 10, DOCUMENT_FRAGMENT_NODE = 11, NOTATION_NODE = 12;
        internal readonly SX.XmlNode n;
        internal Node(SX.XmlNode n) { this.n = n; }
        static SX.XmlNode of(Node x) => x?.n ?? throw new java.lang.NullPointerException();
        static T run<T>(Sys.Func<T> f)
        {
            try { return f(); }
            catch (Sys.ArgumentException e) { throw new DOMException(DOMException.WRONG_DOCUMENT_ERR, e.Message); }
            catch (Sys.InvalidOperationException e) { throw new DOMException(DOMException.HIERARCHY_REQUEST_ERR, e.Message); }
        }
        internal static Node wrap(SX.XmlNode x) => XmlDom.wrap(x);
        public string getNodeName() => n is SX.XmlText || n is SX.XmlWhitespace || n is SX.XmlSignificantWhitespace ? "#text" : n.Name;
        public string getNodeValue() => n is SX.XmlElement || n is SX.XmlDocument || n is SX.XmlDocumentType ? null : n.Value;
        public void setNodeValue(string v) { if (!(n is SX.XmlElement || n is SX.XmlDocument || n is SX.XmlDocumentType)) n.Value = v; }
        public short getNodeType()
        {
            switch (n.NodeType)
            {
                case SX.XmlNodeType.Whitespace: case SX.XmlNodeType.SignificantWhitespace: return TEXT_NODE;
                case SX.XmlNodeType.DocumentFragment: return DOCUMENT_FRAGMENT_NODE;
                // A document loaded by System.Xml keeps its XML declaration as an XmlDeclaration
                // child, and that node comes out here as type 17; the Java DOM has no such node
                // type and does not make the declaration a child.
                default: return (short)n.NodeType;
            }
        }
        /// <summary>
        /// An element made by createElement gets its local name here, while the Java DOM gives null
        /// for nodes made by Level 1 methods such as createElement.
        /// </summary>
        public string getLocalName() => n.NodeType == SX.XmlNodeType.Element || n.NodeType == SX.XmlNodeType.Attribute ? n.LocalName : null;
        public string getNamespaceURI() => string.IsNullOrEmpty(n.NamespaceURI) ? null : n.NamespaceURI;
        public Node getParentNode() => wrap(n is SX.XmlAttribute ? null : n.ParentNode);
        public NodeList getChildNodes() => new XmlDom.List(n.ChildNodes);
        public Node getFirstChild() => wrap(n.FirstChild);
        public Node getNextSibling() => wrap(n.NextSibling);
        public NamedNodeMap getAttributes() => n.Attributes == null ? null : new XmlDom.Map(n.Attributes);
        public bool hasChildNodes() => n.HasChildNodes;
        public Node appendChild(Node c) => run(() => wrap(n.AppendChild(of(c))));
        public override string ToString() => "[" + getNodeName() + ": " + getNodeValue() + "]";
    }
    public class CharacterData : Node
    {
        internal CharacterData(SX.XmlNode n) : base(n) { }
        public string getData() => n.Value; public void setData(string d) => n.Value = d; public int getLength() => n.Value.Length;
    }
    public class Text : CharacterData { internal Text(SX.XmlNode n) : base(n) { } }
    public sealed class CDATASection : Text { internal CDATASection(SX.XmlNode n) : base(n) { } }
    public sealed class Comment : CharacterData { internal Comment(SX.XmlNode n) : base(n) { } }
    public sealed class ProcessingInstruction : Node
    {
        internal ProcessingInstruction(SX.XmlProcessingInstruction n) : base(n) { }
        public string getTarget() => ((SX.XmlProcessingInstruction)n).Target; public string getData() => n.Value; public void setData(string d) => n.Value = d;
    }
    public sealed class DocumentType : Node
    {
        internal DocumentType(SX.XmlDocumentType n) : base(n) { }
        public string getName() => n.Name; public string getPublicId() => ((SX.XmlDocumentType)n).PublicId; public string getSystemId() => ((SX.XmlDocumentType)n).SystemId;
        public string getInternalSubset() => ((SX.XmlDocumentType)n).InternalSubset;
    }
    public sealed class Attr : Node
    {
        internal Attr(SX.XmlAttribute n) : base(n) { }
        public string getName() => n.Name; public string getValue() => n.Value; public void setValue(string v) => n.Value = v;
    }
    public sealed class Element : Node
    {
        SX.XmlElement e => (SX.XmlElement)n;
        internal Element(SX.XmlElement n) : base(n) { }
        public string getTagName() => n.Name;
        /// <summary>getAttribute gives "" (not null) for a missing attribute, as the DOM says.</summary>
        public string getAttribute(string name) => e.GetAttribute(name);
        public void setAttribute(string name, string value)
        {
            try { e.SetAttribute(name, value); } catch (SX.XmlException ex) { throw new DOMException(DOMException.INVALID_CHARACTER_ERR, ex.Message); }
        }
        public bool hasAttribute(string name) => e.HasAttribute(name);
        public NodeList getElementsByTagName(string name) => new XmlDom.List(e.GetElementsByTagName(name));
    }
    public sealed class Document : Node
    {
        SX.XmlDocument d => (SX.XmlDocument)n;
        internal Document(SX.XmlDocument n) : base(n) { }
        static T check<T>(Sys.Func<T> f) { try { return f(); } catch (SX.XmlException e) { throw new DOMException(DOMException.INVALID_CHARACTER_ERR, e.Message); } }
        public Element getDocumentElement() => (Element)wrap(d.DocumentElement);
        public Element createElement(string tag) => check(() => (Element)wrap(d.CreateElement(tag)));
        public Text createTextNode(string data) => (Text)wrap(d.CreateTextNode(data));
        public NodeList getElementsByTagName(string name) => new XmlDom.List(d.GetElementsByTagName(name));
        public Element getElementById(string id) => (Element)wrap(d.GetElementById(id));
    }

    /// <summary>Entry to the DOM: new and parsed documents, and the org.w3c.dom view of any System.Xml node.</summary>
    public static class XmlDom
    {
        static readonly ConditionalWeakTable<SX.XmlNode, Node> views = new ConditionalWeakTable<SX.XmlNode, Node>();
        public static Document newDocument() => (Document)wrap(new SX.XmlDocument { PreserveWhitespace = true });
        public static Document parse(Sys.IO.Stream s) => load(d => d.Load(s));
        public static Document parse(java.io.InputStream s) => parse(s.toStream());
        public static Document parse(Sys.IO.TextReader r) => load(d => d.Load(r));
        public static Document parse(string uri) => load(d => d.Load(uri));
        static Document load(Sys.Action<SX.XmlDocument> f)
        {
            var d = new SX.XmlDocument { PreserveWhitespace = true, XmlResolver = null };
            try { f(d); }
            catch (SX.XmlException e) { throw new org.xml.sax.SAXParseException(e.Message, e.LineNumber, e.LinePosition); }
            catch (Sys.IO.IOException e) { throw new java.io.IOException(e.Message); }
            return (Document)wrap(d);
        }
        /// <summary>The same view object for the same System.Xml node, so that == compares nodes as in Java.</summary>
        public static Node wrap(SX.XmlNode n) => n == null ? null : views.GetValue(n, create);
        public static SX.XmlNode unwrap(Node n) => n?.n;
        static Node create(SX.XmlNode n)
        {
            switch (n)
            {
                case SX.XmlDocument d: return new Document(d);
                case SX.XmlElement e: return new Element(e);
                case SX.XmlAttribute a: return new Attr(a);
                case SX.XmlCDataSection c: return new CDATASection(c);
                case SX.XmlText t: return new Text(t);
                case SX.XmlWhitespace t: return new Text(t);
                case SX.XmlSignificantWhitespace t: return new Text(t);
                case SX.XmlComment c: return new Comment(c);
                case SX.XmlDocumentType t: return new DocumentType(t);
                case SX.XmlProcessingInstruction p: return new ProcessingInstruction(p);
                default: return new Node(n);
            }
        }
        internal sealed class List : NodeList
        {
            readonly SX.XmlNodeList l; public List(SX.XmlNodeList l) { this.l = l; }
            public Node item(int i) => i < 0 || i >= l.Count ? null : wrap(l[i]);
            public int getLength() => l.Count;
        }
        internal sealed class Map : NamedNodeMap
        {
            readonly SX.XmlAttributeCollection a; public Map(SX.XmlAttributeCollection a) { this.a = a; }
            public Node item(int i) => i < 0 || i >= a.Count ? null : wrap(a[i]);
            public int getLength() => a.Count;
            public Node getNamedItem(string name) => wrap(a.GetNamedItem(name));
        }
    }
}

/// <summary>J# maps java.lang.Object to System.Object; decompiled files keep an unused alias to the name,
/// which stands here as a namespace so that it neither clashes with System.Object nor names a second type.</summary>
namespace java.lang.Object { internal static class Namespace { } }
namespace java.awt { internal static class Namespace { } }
namespace java.awt.@event { internal static class Namespace { } }
