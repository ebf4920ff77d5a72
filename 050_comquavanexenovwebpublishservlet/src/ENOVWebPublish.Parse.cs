using org.w3c.dom;

namespace com.quavanex.enovwebpublishservlet
{
	public partial class ENOVWebPublish
	{
		/// <summary>The document of the XML text, or null when the text is not well-formed.</summary>
		public virtual Document parse(string iText)
		{
			try
			{
				return XmlDom.parse(new System.IO.StringReader(iText));
			}
			catch (org.xml.sax.SAXException)
			{
				return null;
			}
		}
	}
}
