/*
 * Represents a named interface: a set of methods plus a CAA level. The constructor links each
 * method back to this interface, rejects two methods with the same name, and stores the methods in
 * a TreeSet ordered by their natural ordering. getTypes and getDirectTypes merge the type sets of
 * all methods. _model stays null until a Model constructor claims the interface.
 */
namespace com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl
{
	using com.ms.vjsharp.lang;
	using com.ms.vjsharp.cor;
	using System;
	using System.Runtime.CompilerServices;
	
	[JavaFlags(32)]
	[JavaInterfaces("1;com/quavanex/catjwsinfra/catjwsitools/model/IInterface;")]
	public class Interface : Base, com.quavanex.catjwsinfra.catjwsitools.model.IInterface
	{
		[JavaFlags(0)]
		public com.quavanex.catjwsinfra.catjwsitools.model.IModel _model;

		/// <summary>
		/// Because this is a TreeSet, getMethods returns methods in sorted order, not in the order
		/// the caller supplied.
		/// </summary>
		[JavaFlags(0)]
		public global::java.util.Set _methods;

		/// <summary>
		/// Given by the caller. Model's constructor rejects an interface whose level is above any
		/// of its methods' levels.
		/// </summary>
		[JavaFlags(0)]
		public int _caaLevel;

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/FrontendException;")]
		[JavaFlags(0)]
		public Interface(javax.xml.@namespace.QName name, string documentation, global::java.util.List additionalDocumentation, global::java.util.List methods, int caaLevel) : base(name, documentation, additionalDocumentation)
		{
			if (name == null)
			{
				throw new global::java.lang.NullPointerException("Null interface name");
			}
			this._caaLevel = caaLevel;
			this._methods = new global::java.util.TreeSet();
			if (methods != null)
			{
				// Tracks names seen so far. A second method with the same QName is rejected even
				// if its parameters differ.
				global::java.util.Set set = new global::java.util.HashSet();
				int i = 0;
				int count = methods.size();
				while (i < count)
				{
					Method method = (Method)methods.get(i);
					method._interface = this;
					javax.xml.@namespace.QName methodName = method.getName();
					if (set.contains(methodName))
					{
						throw new FrontendException(new global::java.lang.StringBuffer().append("Method overloading is not supported ").append(methodName).ToString());
					}
					set.add(methodName);
					this._methods.add(method);
					i++;
				}
			}
		}

		/// <summary>
		/// Matches on name and on the method lists, which are compared element by element in sorted
		/// order.
		/// </summary>
		public override bool Equals(object o)
		{
			if (o is Interface)
			{
				Interface interface_ = (Interface)o;
				if (this._name.Equals(interface_.getName()) && this.getMethods().Equals(interface_.getMethods()))
				{
					return true;
				}
			}
			return false;
		}

		public override int GetHashCode()
		{
			return this._name.GetHashCode() ^ this._methods.GetHashCode();
		}

		public override string ToString()
		{
			return this._name.ToString();
		}

		public virtual com.quavanex.catjwsinfra.catjwsitools.model.IModel getModel()
		{
			return this._model;
		}

		/// <summary>
		/// Returns a fresh list, so callers cannot change the stored set through it.
		/// </summary>
		public virtual global::java.util.List getMethods()
		{
			return new global::java.util.ArrayList(this._methods);
		}

		/// <summary>
		/// Merges each method's full type closure. Types that compare equal collapse into one
		/// entry.
		/// </summary>
		public override global::java.util.Set getTypes()
		{
			global::java.util.Set set = new global::java.util.HashSet();
			global::java.util.Iterator iterator = this._methods.iterator();
			while (iterator.hasNext())
			{
				com.quavanex.catjwsinfra.catjwsitools.model.IMethod iMethod = (com.quavanex.catjwsinfra.catjwsitools.model.IMethod)iterator.next();
				MainUtils.addAll(set, iMethod.getTypes());
			}
			return set;
		}

		public override global::java.util.Set getDirectTypes()
		{
			global::java.util.Set set = new global::java.util.HashSet();
			global::java.util.Iterator iterator = this._methods.iterator();
			while (iterator.hasNext())
			{
				com.quavanex.catjwsinfra.catjwsitools.model.IMethod iMethod = (com.quavanex.catjwsinfra.catjwsitools.model.IMethod)iterator.next();
				MainUtils.addAll(set, iMethod.getDirectTypes());
			}
			return set;
		}

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/CompilerException;")]
		public override void acceptVisitor(com.quavanex.catjwsinfra.catjwsitools.model.traversal.IVisitor visitor)
		{
			visitor.visitInterface(this);
		}

		public override int getCaaLevel()
		{
			return this._caaLevel;
		}
	}
}
