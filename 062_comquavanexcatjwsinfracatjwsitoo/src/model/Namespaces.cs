using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjwsinfra.catjwsitools.model
{
	/// <summary>
	/// XML namespace constants for generated schemas and WSDL. SOAP_URI and WSDLSOAP_URI hold the
	/// same string.
	/// </summary>
	public class Namespaces
	{
		public const string SCHEMA_URI = "http://www.w3.org/2001/XMLSchema";

		public const string SCHEMAINSTANCE_URI = "http://www.w3.org/2001/XMLSchema-instance";

		public const string CATJWSINFRA_URI = "urn:com:quavanex:CATJWSInfra";

		public const string DESCRIPTOR_URI = "urn:com:quavanex:CATJWSDescriptors";

		public const string WSI_URI = "http://ws-i.org/schemas/conformanceClaim/";

		public const string SOAP_URI = "http://schemas.xmlsoap.org/wsdl/soap/";

		public const string SOAPHTTP_URI = "http://schemas.xmlsoap.org/soap/http";

		public const string WSDL_URI = "http://schemas.xmlsoap.org/wsdl/";

		public const string WSDLSOAP_URI = "http://schemas.xmlsoap.org/wsdl/soap/";

		public const string NS_URI = "http://www.w3.org/2000/xmlns/";

		public const string WSI_CONFORMANCE_KEY = "http://ws-i.org/profiles/basic/1.0";


		/// <summary>
		/// Builds the schema namespace from the framework name. For example "Foo" gives
		/// "urn:com:quavanex:Foo".
		/// </summary>
		[JavaFlags(8)]
		public static string getXsdNamespace(string frameworkName)
		{
			return new java.lang.StringBuffer().append("urn:com:quavanex:").append(frameworkName).ToString();
		}

		/// <summary>
		/// Joins the three names with colons after the common prefix. For example ("Fw", "Mod",
		/// "Svc") gives "urn:com:quavanex:Fw:Mod:Svc". A null part is appended as the text "null".
		/// </summary>
		[JavaFlags(8)]
		public static string getWsdlNamespace(string frameworkName, string moduleName, string elementName)
		{
			return new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("urn:com:quavanex:").append(frameworkName).ToString()).append(":").ToString()).append(moduleName).ToString()).append(":").ToString()).append(elementName).ToString();
		}

		public Namespaces()
		{
		}


		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227076)]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
