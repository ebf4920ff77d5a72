/*
 * XMLServices hands out one shared instance that makes empty DOM documents. XMLReader reads an
 * InputSource's whole character stream into a string in 4096-character chunks, then parses that
 * text into a document that getDocument returns.
 */
namespace com.quavanex.xmlparser.xmlutils
{
	/// <summary>Makes the DOM documents the request and response builders fill.</summary>
	public class XMLServices
	{
		private static XMLServices _instance = new XMLServices();

		public static XMLServices getInstance()
		{
			return _instance;
		}

		public virtual org.w3c.dom.Document createDocumentImpl()
		{
			return org.w3c.dom.XmlDom.newDocument();
		}
	}

	/// <summary>Parses an XML source into a DOM document.</summary>
	public class XMLReader
	{
		private org.w3c.dom.Document _document;

		public virtual void parse(org.xml.sax.InputSource iSource)
		{
			java.lang.StringBuffer text = new java.lang.StringBuffer();
			char[] buf = new char[4096];
			int n;
			java.io.Reader reader = iSource.getCharacterStream();
			// The loop ends once read returns zero or less, and each chunk appends only the n
			// characters read.
			while ((n = reader.read(buf, 0, buf.Length)) > 0)
				text.append(buf, 0, n);
			_document = org.w3c.dom.XmlDom.parse(new System.IO.StringReader(text.ToString()));
		}

		public virtual org.w3c.dom.Document getDocument()
		{
			// This is null until parse has run.
			return _document;
		}
	}
}
