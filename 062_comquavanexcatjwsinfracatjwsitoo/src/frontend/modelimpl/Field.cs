/*
 * Model element for one structure field: a name kept by Base plus a type, with equality and
 * hashing both derived from name and type. The constructor rejects a null name and registers the
 * field as a referent of its type, which must therefore be a TypeBase. getTypes and getCaaLevel
 * delegate to the field's type. Nothing in this class sets _struct or _marshalAsAttribute, so here
 * they keep their defaults of null and false.
 */
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl
{
	
	using model = com.quavanex.catjwsinfra.catjwsitools.model;
	
	using CompilerException = com.quavanex.catjwsinfra.catjwsitools.frontend.CompilerException;
	using FrontendException = com.quavanex.catjwsinfra.catjwsitools.frontend.FrontendException;
	using MainUtils = com.quavanex.catjwsinfra.catjwsitools.frontend.MainUtils;
	using QName = javax.xml.@namespace.QName;
	using StringBuffer = global::java.lang.StringBuffer;
	
	/// <itype>com.quavanex.catjwsinfra.catjwsitools.model.IField</itype>
	[JavaInterfaces("1;com/quavanex/catjwsinfra/catjwsitools/model/IField;")]
	[JavaFlags(32)]
	public class Field:Base, com.quavanex.catjwsinfra.catjwsitools.model.IField
	{
		[JavaFlags(0)]
		public com.quavanex.catjwsinfra.catjwsitools.model.IType _type = null;
		[JavaFlags(0)]
		public com.quavanex.catjwsinfra.catjwsitools.model.IStructureType _struct = null;
		[JavaFlags(0)]
		public bool _marshalAsAttribute = false;
		/// <param name="fieldName">required</param>
		/// <param name="type">required</param>
		[JavaFlags(0)]
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/FrontendException;")]
		public Field(QName fieldName, System.String documentation, global::java.util.List additionalDocumentation, com.quavanex.catjwsinfra.catjwsitools.model.IType type):base(fieldName,documentation,additionalDocumentation)
		{
			// The base constructor has already run by this point, so even a rejected null name has
			// taken an id from MainUtils.generateId.
			if (fieldName == null)
				throw new global::java.lang.NullPointerException("Null field name");
			
			// Stored first, then registered, so the type records this field as one of its
			// referents.
			_type = type;
			((TypeBase) _type).addReferent(this);
		}
		
		/// <summary>
		/// Two fields are equal when both name and type are equal; this matches GetHashCode, which
		/// mixes the same two values.
		/// </summary>
		public  override bool Equals(Object o)
		{
			if (o is Field)
			{
				Field that = (Field) o;
				return (_name.Equals(that.getName()) && _type.Equals(that.getType()));
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			// XOR of the name and type hashes; equal fields give equal hashes.
			int val = _name.GetHashCode();
			val = val ^ _type.GetHashCode();
			return val;
		}
		/// <summary>
		/// A field named count prints as "count (" followed by its type's text and ")", or "null"
		/// in place of a missing type.
		/// </summary>
		public  override System.String ToString()
		{
			StringBuffer buf = new StringBuffer();
			buf.append(_name);
			buf.append(" (");
			buf.append((_type == null)?"null":_type.ToString());
			buf.append(")");
			return buf.ToString();
		}
		
		/// <summary>Handler method for getType</summary>
		/// <returns itype="com.quavanex.catjwsinfra.catjwsitools.model.IType"/> 
		public virtual com.quavanex.catjwsinfra.catjwsitools.model.IType getType()
		{
			return _type;
		}
		
		/// <summary>Handler method for getStructure</summary>
		/// <returns itype="com.quavanex.catjwsinfra.catjwsitools.model.IStructureType"/> 
		public virtual com.quavanex.catjwsinfra.catjwsitools.model.IStructureType getStructure()
		{
			return _struct;
		}
		
		/// <summary> Handler method for getTypes
		/// </summary>
		public override global::java.util.Set getTypes()
		{
			// A fresh set, so callers can change the result without touching the type's own set.
			global::java.util.Set set = new global::java.util.HashSet();
			MainUtils.addAll(set, _type.getTypes());
			return set;
		}
		/// <summary>Handler method for getDirectTypes</summary>
		/// <returns itype="java.util.Set"/> 
		public override global::java.util.Set getDirectTypes()
		{
			// Returns null rather than an empty set, so callers must check for null.
			return null;
		}
		
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/CompilerException;")]
		public override void  acceptVisitor(com.quavanex.catjwsinfra.catjwsitools.model.traversal.IVisitor visitor)
		{
			// Double dispatch to the visitor's field method.
			visitor.visitField(this);
		}
		/// <summary>Tells whether the field is marshalled as an attribute</summary>
		public virtual bool marshalAsAttribute()
		{
			return _marshalAsAttribute;
		}
		/// <summary> Handler method for getCaaLevel
		/// </summary>
		/// <returns> int
		/// </returns>
		public override int getCaaLevel()
		{
			// A field takes the level of its type.
			return _type.getCaaLevel();
		}
	}
}
