/*
 * Loads one interface descriptor with System.Xml and takes the trimmed text of three direct
 * children of the root. A file that fails to load or parse yields null instead of an exception.
 */
namespace com.quavanex.catjwsinfra
{
	using System.Xml;

	// Reading of one interface descriptor file (*.xmlid): an <interface> element holding <id>,
	// <javaInterface> and <cppInterface>.
	public partial class InterfaceDescriptor
	{
		private static InterfaceDescriptor readDescriptor(java.io.File file, java.io.File wsdlFile)
		{
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(file.getPath());
				XmlElement root = doc.DocumentElement;
				// A missing tag gives a null field, not a failure.
				return new InterfaceDescriptor(text(root, ID_TAG), text(root, JAVAINTERFACE_TAG), text(root, CPPINTERFACE_TAG), file, wsdlFile);
			}
			catch (System.Exception e)
			{
				if (trace.isActivated())
					trace.println("Invalid descriptor " + file.getPath() + ": " + e.Message);
				return null;
			}
		}

		private static System.String text(XmlElement root, System.String tag)
		{
			// The indexer returns the first direct child with that name, so deeper elements are
			// never read.
			XmlElement e = root[tag];
			return e == null ? null : e.InnerText.Trim();
		}
	}
}
