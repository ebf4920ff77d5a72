/*
 * Default implementations of IFactory's creation methods, each passing its arguments unchanged to
 * the constructor of the matching class in this package (Model, Interface, Method, Parameter,
 * Field) and returning the result typed as the model interface. The class holds no state, and each
 * call builds a new object. It is abstract, so a subclass is needed to obtain an instance.
 */
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl
{
	
	using model = com.quavanex.catjwsinfra.catjwsitools.model;
	
	using FrontendException = com.quavanex.catjwsinfra.catjwsitools.frontend.FrontendException;
	using QName = javax.xml.@namespace.QName;
	
	[JavaInterfaces("1;com/quavanex/catjwsinfra/catjwsitools/frontend/IFactory;")]
	public abstract class FactoryBase:IFactory
	{
		public FactoryBase()
		{
		}
		
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/FrontendException;")]
		public virtual com.quavanex.catjwsinfra.catjwsitools.model.IModel createModel(QName name, System.String documentation, global::java.util.List additionalDocumentation, global::java.util.Set interfaces)
		{
			// Returns a new Model on every call; nothing is cached or shared between calls.
			return new Model(name, documentation, additionalDocumentation, interfaces);
		}
		
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/FrontendException;")]
		public virtual com.quavanex.catjwsinfra.catjwsitools.model.IInterface createInterface(QName name, System.String documentation, global::java.util.List additionalDocumentation, global::java.util.List methods, int caaLevel)
		{
			return new Interface(name, documentation, additionalDocumentation, methods, caaLevel);
		}
		
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/FrontendException;")]
		public virtual com.quavanex.catjwsinfra.catjwsitools.model.IMethod createMethod(QName methodName, System.String documentation, global::java.util.List additionalDocumentation, global::java.util.List @params, com.quavanex.catjwsinfra.catjwsitools.model.IParameter returnParameter, System.String soapAction, com.quavanex.catjwsinfra.catjwsitools.model.IMethod.Style style)
		{
			// The style argument reaches the Method constructor as given.
			return new Method(methodName, documentation, additionalDocumentation, @params, returnParameter, soapAction, style);
		}
		
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/FrontendException;")]
		public virtual com.quavanex.catjwsinfra.catjwsitools.model.IParameter createParameter(com.quavanex.catjwsinfra.catjwsitools.model.IType type, System.String documentation, global::java.util.List additionalDocumentation, QName paramName, global::java.util.Set directions)
		{
			return new Parameter(type, documentation, additionalDocumentation, paramName, directions);
		}
		
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/FrontendException;")]
		public virtual com.quavanex.catjwsinfra.catjwsitools.model.IField createField(QName fieldName, System.String documentation, global::java.util.List additionalDocumentation, com.quavanex.catjwsinfra.catjwsitools.model.IType type)
		{
			// The Field constructor rejects a null name and registers the field with its type, so
			// type must be a TypeBase instance.
			return new Field(fieldName, documentation, additionalDocumentation, type);
		}
	}
}
