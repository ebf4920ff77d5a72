/*
 * Wraps XmlTextWriter with indented output, using UTF-8 when writing to a file, so that the
 * strategies can emit elements. Callers must pair every StartElement with an EndElement and call
 * Close to flush the output.
 */
using System.IO;
using System.Xml;
using System.Text;

namespace JalvoVan.Std.Bom.Maps.Strategy
{
	public class XMLWriter : IXMLWriter
	{

		private XmlTextWriter xmlTextWriter;
		public XMLWriter(string xmlFile)
		{
			xmlTextWriter = new XmlTextWriter(xmlFile, System.Text.Encoding.UTF8);
			xmlTextWriter.Formatting = Formatting.Indented;
		}

		public XMLWriter(TextWriter textWriter)
		{
			xmlTextWriter = new XmlTextWriter(textWriter);
			xmlTextWriter.Formatting = Formatting.Indented;
		}

		public void StartElement(string element)
		{
			this.xmlTextWriter.WriteStartElement(element);
		}

		public void EndElement()
		{
			this.xmlTextWriter.WriteEndElement();
		}

		public void StringElement(string element)
		{
			// XmlTextWriter escapes markup characters in the text, so names containing them are
			// still written safely.
			this.xmlTextWriter.WriteString(element);
		}

		public void Close()
		{
			this.xmlTextWriter.Close(); 
		}

	}
}
