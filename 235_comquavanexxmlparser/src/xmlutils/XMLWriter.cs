/*
 * print writes a UTF-8 XML declaration followed by the root element's markup, copies the bytes
 * into the sbyte array the stream takes, then writes and flushes them.
 */
namespace com.quavanex.xmlparser.xmlutils
{
	/// <summary>Writes a DOM document to a stream as UTF-8 XML text with its declaration.</summary>
	public class XMLWriter
	{
		private java.io.OutputStream _out;

		public XMLWriter(java.io.OutputStream iOut)
		{
			_out = iOut;
		}

		public virtual void print(org.w3c.dom.Document iDocument)
		{
			System.Xml.XmlNode doc = org.w3c.dom.XmlDom.unwrap(iDocument);
			// A null document, or one without a root element, produces the declaration alone.
			string text = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + (doc == null || ((System.Xml.XmlDocument)doc).DocumentElement == null ? "" : ((System.Xml.XmlDocument)doc).DocumentElement.OuterXml);
			byte[] bytes = System.Text.Encoding.UTF8.GetBytes(text);
			sbyte[] data = new sbyte[bytes.Length];
			// BlockCopy copies the bytes bit for bit, so bytes above 127 become negative sbytes
			// without any change.
			System.Buffer.BlockCopy(bytes, 0, data, 0, bytes.Length);
			_out.write(data, 0, data.Length);
			_out.flush();
		}
	}
}
