/*
 * Base of every model type: besides the IModelElement members, it returns its referents as a Set.
 * The QNames name the built-in simple types in the SOAP namespace and supply the local names
 * behind IArrayType's ArrayOf QNames.
 */
using java.util;
using javax.xml.@namespace;
using com.ms.vjsharp.cor;
namespace com.quavanex.catjwsinfra.catjwsitools.model
{
	[JavaInterfaces("1;com/quavanex/catjwsinfra/catjwsitools/model/IModelElement;")]
	[JavaInterface]
	public interface IType : IModelElement
	{
		Set getReferents();

		static readonly QName BOOLEAN_QNAME = new QName(WSDLConstants.SOAP_NAMESPACE, "boolean");
		static readonly QName BYTE_QNAME = new QName(WSDLConstants.SOAP_NAMESPACE, "byte");
		static readonly QName SHORT_QNAME = new QName(WSDLConstants.SOAP_NAMESPACE, "short");
		static readonly QName INT_QNAME = new QName(WSDLConstants.SOAP_NAMESPACE, "int");
		static readonly QName LONG_QNAME = new QName(WSDLConstants.SOAP_NAMESPACE, "long");
		static readonly QName FLOAT_QNAME = new QName(WSDLConstants.SOAP_NAMESPACE, "float");
		static readonly QName DOUBLE_QNAME = new QName(WSDLConstants.SOAP_NAMESPACE, "double");
		static readonly QName STRING_QNAME = new QName(WSDLConstants.SOAP_NAMESPACE, "string");
		static readonly QName DATETYPE_QNAME = new QName(WSDLConstants.SOAP_NAMESPACE, "dateTime");
		/// <summary>
		/// ANY_QNAME uses the local name "any" in the SOAP namespace, whereas IReplicaType's
		/// untyped name is anyType in the XSD namespace.
		/// </summary>
		static readonly QName ANY_QNAME = new QName(WSDLConstants.SOAP_NAMESPACE, "any");
	}
}
