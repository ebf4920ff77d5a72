/*
 * Prints rootnode with XMLWriter into an in-memory byte stream and returns that stream's contents
 * as text.
 */
namespace com.quavanex.PPRNBbase.utils
{
	public partial class UIDTranslateUtils01
	{
		/// <summary>The request document as XML text.</summary>
		public virtual string getXMLStream()
		{
			java.io.ByteArrayOutputStream output = new java.io.ByteArrayOutputStream();
			new com.quavanex.xmlparser.xmlutils.XMLWriter(output).print(rootnode);
			return output.ToString();
		}
	}
}
