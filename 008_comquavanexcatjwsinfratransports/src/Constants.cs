/*
 * Collects the string constants used to build and read SOAP messages: namespace prefixes and URIs,
 * HTTP content-type values, element and attribute names, fault codes and bag keys. Some values are
 * composed from others when the class initializes, so a change to a prefix flows into the fault
 * codes built from it.
 */
using java.util;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
namespace com.quavanex.catjwsinfra.transport.soap
{
	public class Constants
	{
		public Constants()
		{
		}

		public const string NS_PRE_XMLNS = "xmlns";

		public const string NS_PRE_SOAP = "soap";

		/// <summary>
		/// NS_PRE_SOAP_ENV and NS_PRE_SOAP_ENC both resolve to "soap:", so envelope and encoding
		/// names share one prefix.
		/// </summary>
		public static readonly string NS_PRE_SOAP_ENV = NS_PRE_SOAP + ":";

		public static readonly string NS_PRE_SOAP_ENC = NS_PRE_SOAP + ":";

		public const string NS_PRE_SCHEMA_XSI = "xsi";

		public const string NS_PRE_SCHEMA_XSD = "xsd";

		public const string NS_URI_XMLNS = "http://www.w3.org/2000/xmlns/";

		public const string NS_URI_SOAP_ENV = "http://schemas.xmlsoap.org/soap/envelope/";

		public const string NS_URI_SOAP_ENC = "http://schemas.xmlsoap.org/soap/encoding/";

		public const string NS_URI_2001_SCHEMA_XSI = "http://www.w3.org/2001/XMLSchema-instance";

		public const string NS_URI_2001_SCHEMA_XSD = "http://www.w3.org/2001/XMLSchema";

		/// <summary>
		/// The CURRENT values equal the 2001 schema URIs, so either pair gives the same string.
		/// </summary>
		public const string NS_URI_CURRENT_SCHEMA_XSI = "http://www.w3.org/2001/XMLSchema-instance";

		public const string NS_URI_CURRENT_SCHEMA_XSD = "http://www.w3.org/2001/XMLSchema";

		public const string NS_URI_XML_SOAP = "http://xml.apache.org/xml-soap";

		public const string HEADERVAL_DEFAULT_CHARSET = "iso-8859-1";

		public const string HEADERVAL_CHARSET_UTF8 = "utf-8";

		public const string HEADERVAL_CONTENT_TYPE = "text/xml";

		/// <summary>
		/// Composed at type initialization: "text/xml" + "; charset=" + "utf-8" gives "text/xml;
		/// charset=utf-8".
		/// </summary>
		public static readonly string HEADERVAL_CONTENT_TYPE_UTF8 = HEADERVAL_CONTENT_TYPE + "; charset=" + HEADERVAL_CHARSET_UTF8;

		public const string HEADERVAL_CONTENT_BINARY = "application/octetstream";

		/// <summary>
		/// XML declaration that includes its trailing CR LF pair.
		/// </summary>
		public const string XML_DECL = "<?xml version='1.0' encoding='UTF-8'?>\r\n";

		public const string ELEM_ENVELOPE = "Envelope";

		public const string ELEM_HEADER = "Header";

		public const string ELEM_BODY = "Body";

		public const string ELEM_FAULT = "Fault";

		/// <summary>
		/// Code, Value, Reason, Detail and Text are the SOAP 1.2 fault element names; the SOAP11
		/// constants below give the SOAP 1.1 names.
		/// </summary>
		public const string ELEM_FAULT_CODE = "Code";

		public const string ELEM_FAULT_CODE_VERSION_MISMATCH = "VersionMismatch";

		public const string ELEM_FAULT_CODE_MUST_UNDERSTAND = "MustUnderstand";

		public const string ELEM_FAULT_CODE_DATA_ENCODING_UNKNOWN = "DataEncodingUnknown";

		public const string ELEM_FAULT_CODE_SENDER = "Sender";

		public const string ELEM_FAULT_CODE_RECEIVER = "Receiver";

		public const string ELEM_FAULT_VALUE = "Value";

		public const string ELEM_FAULT_REASON = "Reason";

		public const string ELEM_FAULT_DETAIL = "Detail";

		public const string ELEM_FAULT_TEXT = "Text";

		public const string ELEM_FAULT_CODE_SOAP11 = "faultcode";

		public const string ELEM_FAULT_STRING_SOAP11 = "faultstring";

		public const string ELEM_FAULT_ACTOR_SOAP11 = "faultactor";

		public const string ELEM_FAULT_DETAIL_SOAP11 = "detail";

		public const string ATTR_ENCODING_STYLE = "encodingStyle";

		public const string ATTR_TYPE = "type";

		public const string ATTR_NULL = "null";

		public const string ATTR_NIL = "nil";

		public const string ATTR_ARRAY_TYPE = "arrayType";

		public const string ATTR_REFERENCE = "href";

		public const string ATTR_ID = "id";

		public static string ATTRVAL_TRUE = "true";

		/// <summary>
		/// Each fault code is the prefix plus a code name; for example, "soap:" + "Sender" gives
		/// "soap:Sender" for FAULT_CODE_CLIENT.
		/// </summary>
		public static string FAULT_CODE_VERSION_MISMATCH = NS_PRE_SOAP_ENV + ELEM_FAULT_CODE_VERSION_MISMATCH;

		public static string FAULT_CODE_CLIENT = NS_PRE_SOAP_ENV + ELEM_FAULT_CODE_SENDER;

		public static string FAULT_CODE_SERVER = NS_PRE_SOAP_ENV + ELEM_FAULT_CODE_RECEIVER;

		public static string FAULT_CODE_PROTOCOL = "ProtocolException";

		/// <summary>
		/// Takes the value of FAULT_CODE_CLIENT, "soap:Sender", at type initialization. These
		/// fields are not readonly, so reassigning FAULT_CODE_CLIENT later does not change this
		/// one.
		/// </summary>
		public static string FAULT_CODE_SERVER_BAD_TARGET_OBJECT_URI = FAULT_CODE_CLIENT;

		/// <summary>
		/// The message ends in "got ", so the namespace URI that was received can be appended.
		/// </summary>
		public static string ERR_MSG_VERSION_MISMATCH = "Bad envelope namespace." + " Expected " + NS_URI_SOAP_ENV + " got ";

		/// <summary>
		/// Each key string shares the prefix "CATSoapServerListener." followed by the kind of
		/// object it names.
		/// </summary>
		public static string BAG_HTTPSERVLET = "CATSoapServerListener.HTTPServlet";

		public static string BAG_HTTPSESSION = "CATSoapServerListener.HTTPSession";

		public static string BAG_HTTPSERVLETREQUEST = "CATSoapServerListener.HTTPServletRequest";

		public static string BAG_HTTPSERVLETRESPONSE = "CATSoapServerListener.HTTPServletResponse";

		public static string BAG_DEPLOYMENTDESCRIPTOR = "CATSoapServerListener.DeploymentDescriptor";

		public const string ELEM_PARAMETER = "Parameter";

		public const string ELEM_RETURN = "return";

		public const string RESPONSE_SUFFIX = "Response";

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227076)]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
