/*
 * Static helpers for a frontend that maps between Java type names and XML qualified names, writes
 * generated text to disk and renders DOM nodes as indented XML for messages. typeNameToQName
 * splits a dotted name at its last dot into namespace and local part, and getLocalName and
 * getPackageName read those halves back. xsdToJava builds a lowercase package name from a
 * namespace URI and appends the local part. generateId draws from one static counter shared by
 * every caller, Base's constructor among them. PrettyDomPrinter walks a node tree recursively and
 * keeps the current nesting depth in a field, so one instance prints one tree at a time.
 */
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjwsinfra.catjwsitools.frontend
{
	using System;
	using File = global::java.io.File;
	using FileWriter = global::java.io.FileWriter;
	using StringWriter = global::java.io.StringWriter;
	using PrintWriter = global::java.io.PrintWriter;
	using List = global::java.util.List;
	using ArrayList = global::java.util.ArrayList;
	using Collection = global::java.util.Collection;
	using Iterator = global::java.util.Iterator;
	using StringTokenizer = global::java.util.StringTokenizer;
	using URL = global::java.net.URL;
	using MalformedURLException = global::java.net.MalformedURLException;
	using StringBuffer = global::java.lang.StringBuffer;
	using Character = global::java.lang.Character;
	using Throwable = global::java.lang.Throwable;
	using IllegalStateException = global::java.lang.IllegalStateException;
	using DOMException = org.w3c.dom.DOMException;
	using NamespaceContext = javax.xml.@namespace.NamespaceContext;
	using QName = javax.xml.@namespace.QName;
	using CATTrace = com.quavanex.catjsystem.CATTrace;

	public class MainUtils
	{
		
		/// <summary>
		/// Two trace channels created once per process; nothing in this class writes to them.
		/// </summary>
		static public readonly CATTrace trace = new CATTrace("com.quavanex.catjwsinfra.catjwsitools.frontend.trace");
		static public readonly CATTrace intTrace = new CATTrace("com.quavanex.catjwsinfra.catjwsitools.frontend.internal.trace");
		
		/// <summary>
		/// Throws an IllegalStateException with no message when the condition is false; it runs on
		/// every call and cannot be turned off.
		/// </summary>
		public static void  assert_(bool condition)
		{
			if (!condition)
			{
				throw new IllegalStateException();
			}
		}
		
		/// <summary>Writes contents to a file, creating its parent directories</summary>
		[JavaThrownExceptions("1;java/io/IOException;")]
		public static void  writeFile(File file, String contents)
		{
			// A null file is ignored and nothing is written; contents must not be null because its
			// Length is read.
			if (file != null)
			{
				// getParent is null for a bare file name, so directory creation is then skipped;
				// mkdirs creates every missing ancestor, and a failure only shows when FileWriter
				// opens the file.
				String parent = file.getParent();
				if (parent != null)
				{
					File f = new File(parent);
					f.mkdirs();
				}
				// FileWriter truncates an existing file and encodes with the platform default
				// charset.
				FileWriter writer = new FileWriter(file);
				writer.write(contents, 0, contents.Length);
				writer.close();
			}
		}
		
		/// <summary>Converts a java type name to a QName</summary>
		/// <param name="typeName">required</param>
		/// <returns> QName</returns>
		public static QName typeNameToQName(String typeName)
		{
			
			// Example: "a.b.Foo" has its last dot at index 3, giving namespace "a.b" and local
			// part "Foo"; "Foo" has no dot and gets an empty namespace.
			int lastDot = typeName.LastIndexOf('.');
			if (lastDot == - 1)
			{
				return new QName(typeName);
			}
			return new QName(typeName.Substring(0, (lastDot) - (0)), typeName.Substring(lastDot + 1));
		}
		
		/// <summary>Converts a QName to a java type name</summary>
		/// <param name="qname">qname, required</param>
		/// <returns> a type name ready for Java</returns>
		public static String QNametoTypeName(QName qname)
		{
			// Inverse of typeNameToQName: namespace "a.b" with local part "Foo" gives "a.b.Foo",
			// and an empty namespace gives just "Foo".
			String namespaceURI = qname.getNamespaceURI();
			if (namespaceURI.Length > 0)
			{
				return namespaceURI + "." + qname.getLocalPart();
			}
			return qname.getLocalPart();
		}
		
		/// <summary>getLocalName</summary>
		/// <param name="typeName">required</param>
		public static String getLocalName(String typeName)
		{
			return typeNameToQName(typeName).getLocalPart();
		}
		
		/// <summary>getPackageName</summary>
		/// <param name="typeName">required</param>
		public static String getPackageName(String typeName)
		{
			return typeNameToQName(typeName).getNamespaceURI();
		}
		/// <summary>
		/// Post-increment returns the current value before bumping it, so the first call returns 0,
		/// the next 1, and so on.
		/// </summary>
		public static int generateId()
		{
			return _idSeq++;
		}
		static private int _idSeq = 0;
		
		/// <summary>This method verifies if a name is a java identifier</summary>
		/// <param name="name">required</param>
		static public bool isJavaIdentifier(String name)
		{
			// The empty string is rejected; only characters are checked, so a Java keyword such as
			// "class" still passes.
			if (name.Length > 0 && Character.isJavaIdentifierStart(name[0]))
			{
				for (int i = 1; i < name.Length; i++)
				{
					if (!Character.isJavaIdentifierPart(name[i]))
						return false;
				}
				return true;
			}
			return false;
		}
		
		
		/// <summary>This method generates a package name from a namespace URI. The resulting package name is in lowercase. The resulting package name contains at most 5 subpackage name (i.e. 5 periods).</summary>
		/// <param name="qname">required</param>
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/FrontendException;")]
		static public String xsdToJava(QName qname)
		{
			// Each URI piece is lowercased and kept only if it is a valid identifier; a piece such
			// as "1x" or "0" is dropped and does not count toward the limit.
			String uri = qname.getNamespaceURI();
			String url = null;
			
			int MAX_COMPONENT = 5;
			List packageBits = new ArrayList();
			
			// Example: namespace "urn:my:Types" with local part "Foo" yields tokens "my" and
			// "types", giving "my.types.Foo".
			if (uri.StartsWith("urn:"))
			{
				// lossy
				StringTokenizer tokenizer = new StringTokenizer(uri.Substring("urn:".Length), ":");
				// The size is checked before each add, so up to six pieces are kept, joined by
				// five dots.
				while (tokenizer.hasMoreTokens() && packageBits.size() <= MAX_COMPONENT)
				{
					String t = tokenizer.nextToken().ToLower();
					if (isJavaIdentifier(t))
						packageBits.add(t);
				}
			}
			
			else
			{
				try
				{
					// Any URI without the "urn:" prefix must parse as a URL; an empty namespace,
					// for instance, fails here and ends in FrontendException.
					URL u = new URL(uri);
					String host = u.getHost();
					String file = u.getFile();
					
					StringTokenizer tokenizer = new StringTokenizer(host, ".");
					while (tokenizer.hasMoreTokens() && packageBits.size() <= MAX_COMPONENT)
					{
						String t = tokenizer.nextToken().ToLower();
						if (isJavaIdentifier(t))
							packageBits.add(t);
					}
					// Host pieces keep their written order (not reversed), then the file part,
					// path plus any query, is split at both '/' and '.', so "v1.0" yields "v1" and
					// a dropped "0".
					tokenizer = new StringTokenizer(file, "/.");
					while (tokenizer.hasMoreTokens() && packageBits.size() <= MAX_COMPONENT)
					{
						String t = tokenizer.nextToken().ToLower();
						if (isJavaIdentifier(t))
							packageBits.add(t);
					}
				}
				catch (MalformedURLException)
				{
					// The parse failure becomes a FrontendException naming the offending URI.
					throw new FrontendException("WSDLFrontend error: invalid URL " + uri);
				}
			}
			
			
			// Joins the kept pieces with dots.
			StringBuffer buf = new StringBuffer();
			for (int i = 0, len = packageBits.size(); i < len; i++)
			{
				if (i > 0)
					buf.append(".");
				buf.append((String) packageBits.get(i));
			}
			url = buf.ToString();
			
			// When no piece was kept the joined prefix is empty and the result starts with a dot,
			// such as ".Foo".
			return url + "." + qname.getLocalPart();
		}
		
		/// <summary>printStackTrace</summary>
		/// <param name="t">required</param>
		public static String printStackTrace(Throwable t)
		{
			// Captures the stack trace text into a string rather than printing it to the error
			// stream.
			StringWriter writer = new StringWriter();
			t.printStackTrace(new PrintWriter(writer));
			return writer.getBuffer().ToString();
		}
		
		/// <summary>addAll</summary>
		/// <param name="destination">destination, required</param>
		/// <param name="source">source, required</param>
		public static void  addAll(Collection destination, Collection source)
		{
			// Adds in the source's iteration order; when the destination is a set, duplicates are
			// dropped by the set itself.
			for (Iterator iter = source.iterator(); iter.hasNext(); )
			{
				destination.add(iter.next());
			}
		}
		
		/// <summary>Writes a DOM document to a writer.  This is used when reporting error messages - for example when a node should not have existed in the schema document.
		/// </summary>
		/// <param name="writer">required</param>
		/// <param name="node">to be written, required</param>
		public static void  write(PrintWriter writer, org.w3c.dom.Node node)
		{
			// A fresh printer per call, so indentation starts at depth zero.
			new PrettyDomPrinter(writer).write(node);
		}
		
		/// <summary>Splits a String up into tokens</summary> 
		/// <returns itype="java.util.List">&lt;String&gt;</returns> 
		public static List split(String toSplit, String delimiter)
		{
			// Every character of delimiter is a separator and empty tokens are skipped: "a,,b"
			// split on "," gives [a, b], and an empty input gives an empty list.
			StringTokenizer tokenizer = new StringTokenizer(toSplit, delimiter);
			List tokenList = new ArrayList();
			while (tokenizer.hasMoreTokens())
				tokenList.add(tokenizer.nextToken());
			return tokenList;
		}
		/// <summary>
		/// Prints a DOM subtree as XML text with one leading space per nesting level, sorted
		/// attributes and escaped text.
		/// </summary>
		public class PrettyDomPrinter
		{
			
			/// <summary>Writes a DOM node to the writer.  This is used when reporting error messages - for example when a node should not have existed in the schema document.
			/// </summary>
			/// <param name="node">to be written, required</param>
			/// <returns> true if a line break and indentation should follow</returns>
			public virtual bool write(org.w3c.dom.Node node)
			{
				
				// is there anything to do?
				
				if (node == null)
				{
					// The boolean result tells the parent element whether its closing tag needs
					// its own indented line.
					return false;
				}
				int type = node.getNodeType();
				switch(type)
				{
					
					// Only the document element is printed after the declaration; other top-level
					// children such as comments or a doctype are not visited.
					case 9:  // DOCUMENT_NODE: 
						{
							_writer.print("<?xml version=\"1.0\" encoding=\"UTF-8\" ?>");
							org.w3c.dom.Document document = (org.w3c.dom.Document) node;
							write(document.getDocumentElement());
							return false;
						}
					
					// Reached only when a doctype node is passed in directly, since the document
					// case skips it.
					case 10:  // DOCUMENT_TYPE_NODE: 
						{
							org.w3c.dom.DocumentType doctype = (org.w3c.dom.DocumentType) node;
							_writer.println();
							_writer.print("<!DOCTYPE ");
							_writer.print(doctype.getName());
							System.String publicId = doctype.getPublicId();
							System.String systemId = doctype.getSystemId();
							// With a public id both ids are printed; otherwise only the system id.
							if (publicId != null)
							{
								_writer.print(" PUBLIC '");
								_writer.print(publicId);
								_writer.print("' '");
								_writer.print(systemId);
								_writer.print('\'');
							}
							else
							{
								_writer.print(" SYSTEM '");
								_writer.print(systemId);
								_writer.print('\'');
							}
							System.String s = doctype.getInternalSubset();
							if (s != null)
							{
								_writer.println(" [");
								_writer.print(s);
								_writer.print(']');
							}
							_writer.println('>');
							return true;
						}
					
					// Example: <a><b/>x</a> at depth 0 prints "\n<a>\n <b/>x\n</a>": b returns
					// true, so a's closing tag goes on a new line, while text-only content stays
					// inline.
					case 1:  // ELEMENT_NODE: 
						{
							_writer.println();
							indent();
							_writer.print('<');
							_writer.print(node.getNodeName());
							// Sorting makes the output independent of the attribute map's order.
							org.w3c.dom.Attr[] attrs = sortAttributes(node.getAttributes());
							for (int i = 0; i < attrs.Length; i++)
							{
								org.w3c.dom.Attr attr = attrs[i];
								_writer.print(' ');
								_writer.print(attr.getNodeName());
								_writer.print("=\"");
								normalizeAndPrint(attr.getNodeValue());
								_writer.print('"');
							}
							org.w3c.dom.Node child = node.getFirstChild();
							// A childless element is written self-closed.
							if (child == null) _writer.print("/>");
							else
							{
								_writer.print('>');
								_depth++;
								// Set when any child printed a line break (an element, doctype or
								// processing instruction); text and CDATA alone keep the closing
								// tag on the same line.
								bool indentAfter = false;
								while (child != null)
								{
									if (write(child))
										indentAfter = true;
									child = child.getNextSibling();
								}
								_depth--;
								if (indentAfter)
								{
									_writer.println();
									indent();
								}
								_writer.print("</");
								_writer.print(node.getNodeName());
								_writer.print('>');
							}
							
							_writer.flush();
							// True so that the enclosing element breaks its closing tag onto a new
							// line.
							return true;
						}
					
					case 5:  // ENTITY_REFERENCE_NODE: 
						{
							_writer.print('&');
							_writer.print(node.getNodeName());
							_writer.print(';');
							_writer.flush();
							return false;
						}
					
					// CDATA content is printed raw, without escaping.
					case 4:  // CDATA_SECTION_NODE: 
						{
							_writer.print("<![CDATA[");
							_writer.print(node.getNodeValue());
							_writer.print("]]>");
							_writer.flush();
							return false;
						}
					
					// Text made only of whitespace, including empty text, is dropped so that the
					// indentation between elements is not doubled.
					case 3:  // TEXT_NODE: 
						{
							System.String text = node.getNodeValue();
							if (text != null)
							{
								// specialCaseLengthFlag stays true only when every character is
								// whitespace.
								bool specialCaseLengthFlag = true;
								for (int i = 0, length = text.Length; i < length; i++)
								{
									if (!Character.isWhitespace(text[i]))
									{
										specialCaseLengthFlag = false;
										break;
									}
								}
								if (!specialCaseLengthFlag)
								{
									normalizeAndPrint(text);
								}
								_writer.flush();
							}
							return false;
						}
					
					// Printed on its own indented line and followed by a line break, hence the
					// true result.
					case 7:  // PROCESSING_INSTRUCTION_NODE: 
						{
							_writer.println();
							indent();
							_writer.print("<?");
							_writer.print(node.getNodeName());
							System.String pvalue = node.getNodeValue();
							if (pvalue != null && pvalue.Length > 0)
							{
								_writer.print(' ');
								_writer.print(pvalue);
							}
							_writer.println("?>");
							_writer.flush();
							return true;
						}
					
				}
				
				// Any other node type, such as comments, prints nothing.
				return false;
			}
			
			/// <summary>
			/// Copies the attributes into an array and orders them by ordinal name; a null map
			/// gives an empty array.
			/// </summary>
			private org.w3c.dom.Attr[] sortAttributes(org.w3c.dom.NamedNodeMap attrs)
			{
				
				int len = attrs == null?0:attrs.getLength();
				org.w3c.dom.Attr[] array = new org.w3c.dom.Attr[len];
				for (int i = 0; i < len; i++)
				{
					array[i] = (org.w3c.dom.Attr) attrs.item(i);
				}
				// Selection sort: each pass finds the smallest remaining name and swaps it into
				// position i, so n attributes need about n²/2 comparisons.
				for (int i = 0; i < len - 1; i++)
				{
					System.String name = array[i].getNodeName();
					int index = i;
					for (int j = i + 1; j < len; j++)
					{
						System.String curName = array[j].getNodeName();
						if (System.String.CompareOrdinal(curName, name) < 0)
						{
							name = curName;
							index = j;
						}
					}
					if (index != i)
					{
						org.w3c.dom.Attr temp = array[i];
						array[i] = array[index];
						array[index] = temp;
					}
				}
				return array;
			}
			
			/// <summary>
			/// A null string prints nothing.
			/// </summary>
			private void  normalizeAndPrint(System.String s)
			{
				int len = s == null?0:s.Length;
				for (int i = 0; i < len; i++)
				{
					char c = s[i];
					normalizeAndPrint(c);
				}
			}
			
			/// <summary>
			/// Escapes &lt;, &gt;, &amp; and the double quote, the attribute delimiter used by the
			/// element case; every other character, the apostrophe included, is printed as is.
			/// </summary>
			private void  normalizeAndPrint(char c)
			{
				switch (c)
				{
					
					case '<': 
						{
							_writer.print("&lt;");
							break;
						}
					
					case '>': 
						{
							_writer.print("&gt;");
							break;
						}
					
					case '&': 
						{
							_writer.print("&amp;");
							break;
						}
					
					case '\"': 
						{
							_writer.print("&quot;");
							break;
						}
					
					default: 
						{
							_writer.print(c);
							break;
						}
					
				}
			}
			
			/// <summary>
			/// One space per nesting level; nothing at depth 0.
			/// </summary>
			private void  indent()
			{
				if (_depth > 0)
				{
					char[] chars = new char[_depth];
					for (int i = 0; i < _depth; i++)
					{
						chars[i] = ' ';
					}
					_writer.print(chars);
				}
			}
			
			private PrintWriter _writer;
			
			/// <summary>
			/// Raised before an element's children are written and lowered after them, so it equals
			/// the number of open ancestors.
			/// </summary>
			private int _depth;
			
			public PrettyDomPrinter(PrintWriter writer)
			{
				_writer = writer;
			}
		}
	}
}
