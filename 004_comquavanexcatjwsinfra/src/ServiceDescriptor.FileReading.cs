/*
 * Parses one service descriptor with System.Xml into a ServiceDescriptor, using the defaults java,
 * poolSize 1 and runsOnClient true. Any parse or conversion failure is traced when tracing is on
 * and turns into null.
 */
namespace com.quavanex.catjwsinfra {

using System.Xml;

// Reading of one service descriptor file (*.xmlsd): a <service> element holding one element per
// tag (id, interfaceId, implementation, description, language, cppApplication, poolSize,
// runsOnClient) and <categories><category><categoryId/><categoryValue/></category></categories>.
public partial class ServiceDescriptor {

	internal static ServiceDescriptor readDescriptor(System.IO.FileInfo file)
	{
		try
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(file.FullName);
			XmlElement root = doc.DocumentElement;
			java.util.Hashtable categories = new java.util.Hashtable();
			// Each category needs both child elements, or the NullReferenceException ends in null
			// below. A repeated categoryId keeps the last value.
			foreach (XmlNode category in root.SelectNodes(CATEGORIES_TAG + "/" + CATEGORY_TAG))
				categories.put(category[CATEGORYID_TAG].InnerText.Trim(), category[CATEGORYVALUE_TAG].InnerText.Trim());
			System.String language = text(root, LANGUAGE_TAG, "java");
			// Any text other than "cpp" or "com" is Java, and so is an absent language tag.
			Language lang = language == "cpp" ? Language.CPP_LANGUAGE : language == "com" ? Language.COM_LANGUAGE : Language.JAVA_LANGUAGE;
			return new ServiceDescriptor(text(root, ID_TAG, null), InterfaceDescriptor.getDescriptor(text(root, INTERFACEID_TAG, null)),
				text(root, DESCRIPTION_TAG, null), text(root, IMPLEMENTATION_TAG, null), lang, text(root, CPPAPPLICATION_TAG, null),
				int.Parse(text(root, POOLSIZE_TAG, "1")), text(root, RUNSONCLIENT_TAG, "true") == "true", categories, file);
		}
		catch (System.Exception e)
		{
			if (trace.isActivated())
				trace.println("Invalid descriptor " + file.FullName + ": " + e.Message);
			return null;
		}
	}

	private static System.String text(XmlElement root, System.String tag, System.String defaultValue)
	{
		XmlElement e = root[tag];
		return e == null ? defaultValue : e.InnerText.Trim();
	}
}
}
