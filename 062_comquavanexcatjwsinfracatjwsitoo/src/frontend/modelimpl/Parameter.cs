/*
 * Represents a method parameter: a type, a set of directions and a name. The constructor registers
 * the parameter as a referent of its type, which must be a non-null TypeBase. The _use, _encoding,
 * _marshalInHeader and _namespace arrays hold one entry per direction, indexed by
 * Direction.getIntValue(). They must be assigned with a slot for each direction value before their
 * getters are called. _method is filled in by the owning Method's constructor.
 */
namespace com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl
{
	using com.ms.vjsharp.lang;
	using com.ms.vjsharp.cor;
	using System;
	using System.Runtime.CompilerServices;
	
	[JavaFlags(32)]
	[JavaInterfaces("1;com/quavanex/catjwsinfra/catjwsitools/model/IParameter;")]
	public class Parameter : Base, com.quavanex.catjwsinfra.catjwsitools.model.IParameter
	{
		[JavaFlags(0)]
		public com.quavanex.catjwsinfra.catjwsitools.model.IType _type;

		[JavaFlags(0)]
		public com.quavanex.catjwsinfra.catjwsitools.model.IMethod _method;

		/// <summary>
		/// Stored as given, not copied, so it is shared with the caller. Equals and ToString read
		/// it directly.
		/// </summary>
		[JavaFlags(0)]
		public global::java.util.Set _directions;

		[JavaFlags(0)]
		public com.quavanex.catjwsinfra.catjwsitools.model.IParameter.Use[] _use;

		[JavaFlags(0)]
		public string[] _encoding;

		[JavaFlags(0)]
		public bool[] _marshalInHeader;

		[JavaFlags(0)]
		public string[] _namespace;

		[JavaFlags(0)]
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/FrontendException;")]
		public Parameter(com.quavanex.catjwsinfra.catjwsitools.model.IType type, string documentation, global::java.util.List additionalDocumentation, javax.xml.@namespace.QName paramName, global::java.util.Set directions) : base(paramName, documentation, additionalDocumentation)
		{
			if (paramName == null)
			{
				throw new global::java.lang.NullPointerException("Null parameter name");
			}
			this._type = type;
			this._directions = directions;
			((TypeBase)this._type).addReferent(this);
		}

		/// <summary>
		/// Compares directions, name and type only, not the owning method. So identical parameters
		/// on different methods count as equal.
		/// </summary>
		public override bool Equals(object o)
		{
			if (o is Parameter)
			{
				Parameter parameter = (Parameter)o;
				if (this._directions.Equals(parameter.getDirections()) && this._name.Equals(parameter.getName()) && this._type.Equals(parameter.getType()))
				{
					return true;
				}
			}
			return false;
		}

		public override int GetHashCode()
		{
			int nameHash = this._name.GetHashCode();
			com.quavanex.catjwsinfra.catjwsitools.model.IType type = this._type;
			// Combines the name's hash with the type's hash, using Java string hashing when the
			// type object is a string.
			return nameHash ^ (!((object)type is string) ? type.GetHashCode() : StringImpl.hashCode((string)(object)type));
		}

		/// <summary>
		/// Lists the directions inside brackets separated by ", ", then adds the type, a space and
		/// the name, e.g. "[in]T x" for one direction.
		/// </summary>
		public override string ToString()
		{
			global::java.lang.StringBuffer stringBuffer = new global::java.lang.StringBuffer();
			stringBuffer.append('[');
			global::java.util.Iterator iterator = this._directions.iterator();
			while (iterator.hasNext())
			{
				stringBuffer.append(iterator.next());
				if (iterator.hasNext())
				{
					stringBuffer.append(", ");
				}
			}
			stringBuffer.append(']');
			stringBuffer.append(ObjectImpl.toString(this._type));
			stringBuffer.append(' ');
			stringBuffer.append(this._name);
			return stringBuffer.ToString();
		}

		public virtual com.quavanex.catjwsinfra.catjwsitools.model.IType getType()
		{
			return this._type;
		}

		public virtual com.quavanex.catjwsinfra.catjwsitools.model.IMethod getMethod()
		{
			return this._method;
		}

		/// <summary>
		/// Returns the type's own nested types plus the type itself. Method.getTypes relies on
		/// this.
		/// </summary>
		public override global::java.util.Set getTypes()
		{
			global::java.util.Set set = new global::java.util.HashSet();
			com.quavanex.catjwsinfra.catjwsitools.model.IModelElement iModelElement = this._type;
			MainUtils.addAll(set, iModelElement.getTypes());
			set.add(this._type);
			return set;
		}

		public override global::java.util.Set getDirectTypes()
		{
			global::java.util.Set set = new global::java.util.HashSet();
			set.add(this._type);
			return set;
		}

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/CompilerException;")]
		public override void acceptVisitor(com.quavanex.catjwsinfra.catjwsitools.model.traversal.IVisitor visitor)
		{
			visitor.visitParameter(this);
		}

		public virtual global::java.util.Set getDirections()
		{
			return this._directions;
		}

		/// <summary>
		/// Each per-direction getter reads the array slot at the direction's integer value. A value
		/// outside the array's range throws.
		/// </summary>
		public virtual com.quavanex.catjwsinfra.catjwsitools.model.IParameter.Use getUse(com.quavanex.catjwsinfra.catjwsitools.model.IParameter.Direction direction)
		{
			return this._use[direction.getIntValue()];
		}

		public virtual string getEncoding(com.quavanex.catjwsinfra.catjwsitools.model.IParameter.Direction direction)
		{
			return this._encoding[direction.getIntValue()];
		}

		public virtual bool marshalInHeader(com.quavanex.catjwsinfra.catjwsitools.model.IParameter.Direction direction)
		{
			return this._marshalInHeader[direction.getIntValue()];
		}

		public virtual string getNamespace(com.quavanex.catjwsinfra.catjwsitools.model.IParameter.Direction direction)
		{
			return this._namespace[direction.getIntValue()];
		}

		/// <summary>
		/// The parameter's level is its type's level; Method.getCaaLevel takes the minimum of
		/// these.
		/// </summary>
		public override int getCaaLevel()
		{
			return _type.getCaaLevel();
		}
	}
}
