/*
 * Array type in the model: it exposes its element type, its element name and a list of dimensions.
 * It also holds predefined SOAP-namespace QNames for arrays of the built-in types, along with
 * their element names.
 */
using java.util;
using javax.xml.@namespace;
using com.ms.vjsharp.cor;
namespace com.quavanex.catjwsinfra.catjwsitools.model
{
	[JavaInterfaces("1;com/quavanex/catjwsinfra/catjwsitools/model/IType;")]
	[JavaInterface]
	public interface IArrayType : IType
	{
		List getDimensions();
		IType getElementType();
		string getElementName();

		/// <summary>
		/// Each array QName is "ArrayOf" followed by the local name of the matching IType QName;
		/// for example INTARRAY_QNAME pairs with IType.INT_QNAME, whose local name is "int".
		/// </summary>
		static readonly QName BOOLEANARRAY_QNAME = new QName(WSDLConstants.SOAP_NAMESPACE, "ArrayOfboolean");
		static readonly QName BYTEARRAY_QNAME = new QName(WSDLConstants.SOAP_NAMESPACE, "ArrayOfbyte");
		static readonly QName SHORTARRAY_QNAME = new QName(WSDLConstants.SOAP_NAMESPACE, "ArrayOfshort");
		static readonly QName INTARRAY_QNAME = new QName(WSDLConstants.SOAP_NAMESPACE, "ArrayOfint");
		static readonly QName LONGARRAY_QNAME = new QName(WSDLConstants.SOAP_NAMESPACE, "ArrayOflong");
		static readonly QName FLOATARRAY_QNAME = new QName(WSDLConstants.SOAP_NAMESPACE, "ArrayOffloat");
		static readonly QName DOUBLEARRAY_QNAME = new QName(WSDLConstants.SOAP_NAMESPACE, "ArrayOfdouble");
		static readonly QName STRINGARRAY_QNAME = new QName(WSDLConstants.SOAP_NAMESPACE, "ArrayOfstring");
		static readonly QName DATETIMEARRAY_QNAME = new QName(WSDLConstants.SOAP_NAMESPACE, "ArrayOfdateTime");

		/// <summary>
		/// Element names follow the pattern of the type name plus "Item"; DEFAULT_ELEMENT_NAME is
		/// the bare suffix.
		/// </summary>
		const string DEFAULT_ELEMENT_NAME = "Item";

		const string BOOLEAN_ELEMENT_NAME = "booleanItem";
		const string SHORT_ELEMENT_NAME = "shortItem";
		const string INT_ELEMENT_NAME = "intItem";
		const string LONG_ELEMENT_NAME = "longItem";
		const string FLOAT_ELEMENT_NAME = "floatItem";
		const string DOUBLE_ELEMENT_NAME = "doubleItem";
		const string STRING_ELEMENT_NAME = "stringItem";
		const string DATETIME_ELEMENT_NAME = "dateTimeItem";
	}

}
