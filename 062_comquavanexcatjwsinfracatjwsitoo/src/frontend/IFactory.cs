/*
 * Declares a factory that builds the model bottom-up: fields and parameters take an IType, methods
 * take a parameter list and a return parameter, interfaces take a method list, and the model takes
 * a set of interfaces. Every creation method is marked as throwing FrontendException. Collections
 * pass as untyped Java List and Set, so the element types are not checked at compile time.
 */
using javax.xml.@namespace;
using com.ms.vjsharp.cor;
using com.quavanex.catjwsinfra.catjwsitools.model;
namespace com.quavanex.catjwsinfra.catjwsitools.frontend
{
	[JavaInterface]
	public interface IFactory
	{
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/FrontendException;")]
		IModel createModel(QName name, System.String documentation, global::java.util.List additionalDocumentation, global::java.util.Set interfaces);

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/FrontendException;")]
		IInterface createInterface(QName name, System.String documentation, global::java.util.List additionalDocumentation, global::java.util.List methods, int caaLevel);

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/FrontendException;")]
		IMethod createMethod(QName methodName, System.String documentation, global::java.util.List additionalDocumentation, global::java.util.List @params, IParameter returnParameter, System.String soapAction, IMethod.Style style);

		/// <summary>
		/// directions is a Set, so each direction can appear at most once for a parameter.
		/// </summary>
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/FrontendException;")]
		IParameter createParameter(IType type, System.String documentation, global::java.util.List additionalDocumentation, QName paramName, global::java.util.Set directions);

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/FrontendException;")]
		IField createField(QName fieldName, System.String documentation, global::java.util.List additionalDocumentation, IType type);
	}

}
