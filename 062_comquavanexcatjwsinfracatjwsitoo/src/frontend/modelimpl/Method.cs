/*
 * Represents a method: an ordered parameter list, an optional return parameter where null means
 * void, a SOAP action and a style. The constructor rejects duplicate parameter names, points each
 * parameter back at this method, and registers the method as a referent of the return type.
 * getTypes gathers types transitively and getDirectTypes only the immediate ones. getCaaLevel
 * takes the minimum level over parameters and return, capped at 1. _interface is set later by the
 * Interface constructor.
 */
namespace com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl
{
	using com.ms.vjsharp.lang;
	using com.ms.vjsharp.cor;
	using System;
	using System.Runtime.CompilerServices;
	
	[JavaInterfaces("1;com/quavanex/catjwsinfra/catjwsitools/model/IMethod;")]
	[JavaFlags(32)]
	public class Method : Base, com.quavanex.catjwsinfra.catjwsitools.model.IMethod
	{
		/// <summary>
		/// A copy of the caller's list, kept in the given order. Equals, hashing and ToString all
		/// follow this order.
		/// </summary>
		[JavaFlags(0)]
		public global::java.util.List _parameters;

		[JavaFlags(0)]
		public com.quavanex.catjwsinfra.catjwsitools.model.IParameter _returnParameter;

		/// <summary>
		/// Null until an Interface constructor takes this method into its set.
		/// </summary>
		[JavaFlags(0)]
		public com.quavanex.catjwsinfra.catjwsitools.model.IInterface _interface;

		[JavaFlags(0)]
		public string _soapAction;

		[JavaFlags(0)]
		public com.quavanex.catjwsinfra.catjwsitools.model.IMethod.Style _style;

		[JavaFlags(0)]
		public global::java.util.Set _exceptions;

		[JavaFlags(0)]
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/FrontendException;")]
		public Method(javax.xml.@namespace.QName methodName, string documentation, global::java.util.List additionalDocumentation, global::java.util.List parameters, com.quavanex.catjwsinfra.catjwsitools.model.IParameter returnParameter, string soapAction, com.quavanex.catjwsinfra.catjwsitools.model.IMethod.Style style) : base(methodName, documentation, additionalDocumentation)
		{
			if (methodName == null)
			{
				throw new global::java.lang.NullPointerException("Null method name");
			}
			if (parameters != null)
			{
				// Holds names seen so far. A repeated QName raises FrontendException with that
				// name in the message.
				global::java.util.Set set = new global::java.util.HashSet(parameters.size());
				int i = 0;
				int count = parameters.size();
				while (i < count)
				{
					Parameter parameter = (Parameter)parameters.get(i);
					// The back-reference is set before the duplicate check for this parameter.
					parameter._method = this;
					javax.xml.@namespace.QName name = parameter.getName();
					if (set.contains(name))
					{
						throw new FrontendException(new global::java.lang.StringBuffer().append("Duplicate parameter name ").append(name).ToString());
					}
					set.add(name);
					i++;
				}
			}
			this._parameters = new global::java.util.ArrayList(parameters);
			this._returnParameter = returnParameter;
			if (this._returnParameter != null)
			{
				// The return parameter must be a Parameter and its type a TypeBase. The Parameter
				// constructor already registered the parameter as a referent of the type, and this
				// adds the method as well.
				Parameter parameter2 = (Parameter)this._returnParameter;
				parameter2._method = this;
				((TypeBase)parameter2.getType()).addReferent(this);
			}
			this._soapAction = soapAction;
			this._style = style;
		}

		/// <summary>
		/// A null return parameter matches only another null one, and otherwise the return
		/// parameters' Equals decides. Name and ordered parameters must also match, while SOAP
		/// action and style are not compared.
		/// </summary>
		public override bool Equals(object o)
		{
			if (o is Method)
			{
				Method method = (Method)o;
				if (this._returnParameter == null)
				{
					if (this._name.Equals(method.getName()) && method.getReturnParameter() == null && this._parameters.Equals(method.getParameters()))
					{
						return true;
					}
				}
				else if (this._name.Equals(method.getName()) && this._returnParameter.Equals(method.getReturnParameter()) && this._parameters.Equals(method.getParameters()))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Leaves out the return parameter. Methods equal under Equals share a name and a parameter
		/// list, so they still hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			return this._name.GetHashCode() ^ this._parameters.GetHashCode();
		}

		/// <summary>
		/// Builds the return parameter's text or "void", a space, the name, then the parameters in
		/// parentheses separated by ", ". With no return parameter and two parameters p and q, that
		/// is "void name(p, q)" using each part's own string.
		/// </summary>
		public override string ToString()
		{
			global::java.lang.StringBuffer stringBuffer = new global::java.lang.StringBuffer();
			if (this._returnParameter != null)
			{
				stringBuffer.append(ObjectImpl.toString(this._returnParameter));
			}
			else
			{
				stringBuffer.append("void");
			}
			stringBuffer.append(' ');
			stringBuffer.append(this._name);
			stringBuffer.append('(');
			int i = 0;
			int count = this._parameters.size();
			while (i < count)
			{
				if (i > 0)
				{
					stringBuffer.append(", ");
				}
				stringBuffer.append(ObjectImpl.toString(this._parameters.get(i)));
				i++;
			}
			stringBuffer.append(')');
			return stringBuffer.ToString();
		}

		public virtual global::java.util.List getParameters()
		{
			return new global::java.util.ArrayList(this._parameters);
		}

		public virtual com.quavanex.catjwsinfra.catjwsitools.model.IParameter getReturnParameter()
		{
			return this._returnParameter;
		}

		public virtual com.quavanex.catjwsinfra.catjwsitools.model.IInterface getInterface()
		{
			return this._interface;
		}

		/// <summary>
		/// For the return parameter, both its type's nested types and the type itself are added.
		/// This matches what Parameter.getTypes does for ordinary parameters.
		/// </summary>
		public override global::java.util.Set getTypes()
		{
			global::java.util.Set set = new global::java.util.HashSet();
			int i = 0;
			int count = this._parameters.size();
			while (i < count)
			{
				com.quavanex.catjwsinfra.catjwsitools.model.IModelElement parameter = (com.quavanex.catjwsinfra.catjwsitools.model.IModelElement)this._parameters.get(i);
				MainUtils.addAll(set, parameter.getTypes());
				i++;
			}
			if (this._returnParameter != null)
			{
				com.quavanex.catjwsinfra.catjwsitools.model.IModelElement iModelElement = this._returnParameter.getType();
				MainUtils.addAll(set, iModelElement.getTypes());
				set.add(this._returnParameter.getType());
			}
			return set;
		}

		/// <summary>
		/// Holds only the types named directly by the parameters and the return parameter, with no
		/// nested types.
		/// </summary>
		public override global::java.util.Set getDirectTypes()
		{
			global::java.util.Set set = new global::java.util.HashSet();
			int i = 0;
			int count = this._parameters.size();
			while (i < count)
			{
				com.quavanex.catjwsinfra.catjwsitools.model.IModelElement parameter = (com.quavanex.catjwsinfra.catjwsitools.model.IModelElement)this._parameters.get(i);
				MainUtils.addAll(set, parameter.getDirectTypes());
				i++;
			}
			if (this._returnParameter != null)
			{
				set.add(this._returnParameter.getType());
			}
			return set;
		}

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/CompilerException;")]
		public override void acceptVisitor(com.quavanex.catjwsinfra.catjwsitools.model.traversal.IVisitor visitor)
		{
			visitor.visitMethod(this);
		}

		public virtual string getSoapAction()
		{
			return this._soapAction;
		}

		public virtual com.quavanex.catjwsinfra.catjwsitools.model.IMethod.Style getStyle()
		{
			return this._style;
		}

		public virtual global::java.util.Set getExceptions()
		{
			return this._exceptions;
		}

		/// <summary>
		/// Starting at 1 means a method with no parameters and no return gets level 1. Example:
		/// parameter levels 1 and -1 with a return of level 1 give min(1, 1, -1, 1) = -1.
		/// </summary>
		public override int getCaaLevel()
		{
			int level = 1;
			int i = 0;
			int count = this._parameters.size();
			while (i < count)
			{
				Parameter parameter = (Parameter)this._parameters.get(i);
				level = global::java.lang.Math.min(level, parameter.getCaaLevel());
				i++;
			}
			if (this._returnParameter != null)
			{
				level = global::java.lang.Math.min(level, this._returnParameter.getCaaLevel());
			}
			return level;
		}
	}
}
