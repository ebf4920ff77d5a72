/*
 * Provides the shared behaviour of model types: identity by qualified name, a set of elements that
 * refer to the type, visitor dispatch and a default caa level of 1. getTypes walks outward from
 * this type through structure fields and array element types to gather every type it reaches.
 */
using System;
using System.Collections.Generic;
using System.Collections;
namespace com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl
{
	public class TypeBase : Base, com.quavanex.catjwsinfra.catjwsitools.model.IType
	{
		public global::java.util.Set _referents;
		public TypeBase(javax.xml.@namespace.QName name) : this(name, (string) null, (global::java.util.List) null)
		{
		}
		public TypeBase(javax.xml.@namespace.QName name, string documentation, global::java.util.List additionalDocumentation) : base(name, documentation, additionalDocumentation)
		{
			_referents = new global::java.util.HashSet();
			_referents = new global::java.util.HashSet();
		}
		/// <summary>
		/// Equality looks only at the name, so any two TypeBase subclasses with equal names are
		/// equal, and hash sets keep just one of them.
		/// </summary>
		public override bool Equals(System.Object o)
		{
			if (o is TypeBase)
			{
				TypeBase that = (TypeBase) o;
				return this.getName().Equals(that.getName());
			}
			return false;
		}
		public override int GetHashCode()
		{
			return this.getName().GetHashCode();
		}
		public override System.String ToString()
		{
			return this._name.ToString();
		}
		public virtual global::java.util.Set getReferents()
		{
			return _referents;
		}
		public virtual void  addReferent(com.quavanex.catjwsinfra.catjwsitools.model.IModelElement referent)
		{
			MainUtils.assert_(referent != null);
			_referents.add(referent);
		}
		public override global::java.util.Set getTypes()
		{
			global::java.util.Set result = new global::java.util.HashSet();
			global::java.util.List queue = new global::java.util.ArrayList();
			queue.add(this);
			// The list is used as a stack, so the walk is depth-first.
			while (queue.size() > 0)
			{
				com.quavanex.catjwsinfra.catjwsitools.model.IType current = (com.quavanex.catjwsinfra.catjwsitools.model.IType) (queue.remove(queue.size() - 1));
				if (current is StructureType)
				{
					StructureType str = (StructureType) current;
					for (global::java.util.Iterator it = str._fields.iterator(); it.hasNext(); )
					{
						Field f = (Field) it.next();
						// Skipping this type and types already collected keeps cycles finite and
						// leaves this type out of the result. For example, if A has a field of
						// array type X of B, and B has a field of type A, the result is {X, B}.
						if (!f._type.Equals(this) && !result.contains(f._type))
						{
							result.add(f._type);
							queue.add(f._type);
						}
					}
				}
				else if (current is ArrayType)
				{
					ArrayType ary = (ArrayType) current;
					if (!ary._elementType.Equals(this) && !result.contains(ary._elementType))
					{
						result.add(ary._elementType);
						queue.add(ary._elementType);
					}
				}
			}
			return result;
		}
		public override global::java.util.Set getDirectTypes()
		{
			// By default a type has no direct member types; StructureType overrides this.
			return new global::java.util.HashSet();
		}
		/// <exception cref="com.quavanex.catjwsinfra.catjwsitools.frontend.CompilerException"></exception>
		public override void  acceptVisitor(com.quavanex.catjwsinfra.catjwsitools.model.traversal.IVisitor visitor)
		{
			visitor.visitType(this);
		}
		public override int getCaaLevel()
		{
			return 1;
		}
	}
}
