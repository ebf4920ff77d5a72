/*
 * Model type for an array, holding a copied list of dimensions, an element type and an element
 * name, with a per-class serial number that drives equality and hashing. All three constructors
 * end in the five-argument one, which rejects an empty dimension list. Only the first also sets
 * the element type; after the three-argument constructor, setElementType must run before
 * getCaaLevel, which reads it. setElementType rejects replica element types and registers this
 * array as a referent of its element type.
 */
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl
{
	
	using model = com.quavanex.catjwsinfra.catjwsitools.model;
	
	using FrontendException = com.quavanex.catjwsinfra.catjwsitools.frontend.FrontendException;
	using MainUtils = com.quavanex.catjwsinfra.catjwsitools.frontend.MainUtils;
	using model_traversal_IVisitor = com.quavanex.catjwsinfra.catjwsitools.model.traversal.IVisitor;
	using QName = javax.xml.@namespace.QName;
	
	/// <itype>com.quavanex.catjwsinfra.catjwsitools.model.IArrayType</itype>
	[JavaInterfaces("1;com/quavanex/catjwsinfra/catjwsitools/model/IArrayType;")]
	public class ArrayType:TypeBase, com.quavanex.catjwsinfra.catjwsitools.model.IArrayType
	{
		/// <param name="name">required</param>
		/// <param name="dimensions">required</param> 
		/// <itype>java.util.List</itype>
		/// <param name="elementType">required</param>
		/// <param name="elementName">required</param>
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/FrontendException;")]
		public ArrayType(QName name, global::java.util.List dimensions, com.quavanex.catjwsinfra.catjwsitools.model.IType elementType, System.String elementName, System.String documentation):this(name, documentation, null, dimensions, elementName)
		{
			// Runs only after the chained constructor has checked the dimensions.
			setElementType(elementType);
		}
		
		/// <param name="name">required</param>
		/// <param name="dimensions">required</param> 
		/// <itype>java.util.List</itype>
		/// <param name="elementName">required</param>
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/FrontendException;")]
		public ArrayType(QName name, global::java.util.List dimensions, System.String elementName):this(name, null, null, dimensions, elementName)
		{
		}

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/FrontendException;")]
		public ArrayType(QName name, System.String documentation, global::java.util.List additionalDocumentation, global::java.util.List dimensions, System.String elementName) : base(name,documentation,additionalDocumentation)
		{
			// A list with no dimensions is rejected with FrontendException.
			if (dimensions.size() == 0)
				throw new FrontendException("No array dimensions specified");
			// A copy, so later changes to the caller's list do not reach this array.
			_dimensions = new global::java.util.ArrayList(dimensions);
			// Takes the next value of the class-wide counter, so the first array gets 0.
			_id = ArrayType.id++;
			_elementName = elementName;
		}
		
		/// <summary>
		/// An overload taking ArrayType, not an override of Equals(object); since each construction
		/// takes a new serial, two distinct instances never compare equal, and a null argument
		/// gives false.
		/// </summary>
		public virtual bool equals(ArrayType o)
		{
			if (o is ArrayType)
			{
				ArrayType that = o;
				return this._id == that._id;
			}
			return false;
		}
		
		/// <summary>
		/// Hashing by serial agrees with the equals overload.
		/// </summary>
		public override int GetHashCode()
		{
			return _id;
		}
		
		/// <summary>Handler method for getDimensions</summary>
		/// <returns itype="java.util.List">&lt;Integer&gt;</returns> 
		public virtual global::java.util.List getDimensions()
		{
			return _dimensions;
		}
		
		/// <summary>Handler method for getElementType</summary>
		/// <returns itype="com.quavanex.catjwsinfra.catjwsitools.model.IType"/> 
		public virtual com.quavanex.catjwsinfra.catjwsitools.model.IType getElementType()
		{
			return _elementType;
		}
		
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/FrontendException;")]
		public virtual void  setElementType(com.quavanex.catjwsinfra.catjwsitools.model.IType elementType)
		{
			// Element types that are ReplicaType are refused with FrontendException.
			if (elementType is ReplicaType)
				throw new FrontendException("Arrays of com.quavanex.catjsystem.catjsyreplica.Replica are not supported");
			
			_elementType = elementType;
			((TypeBase) _elementType).addReferent(this);
		}
		
		/// <summary>
		/// A new set holding just the element type.
		/// </summary>
		public override global::java.util.Set getDirectTypes()
		{
			global::java.util.Set set = new global::java.util.HashSet();
			set.add(_elementType);
			return set;
		}
		
		
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/CompilerException;")]
		public override void  acceptVisitor(com.quavanex.catjwsinfra.catjwsitools.model.traversal.IVisitor visitor)
		{
			// Double dispatch: the visitor's array-specific method receives this instance.
			visitor.visitArrayType(this);
		}
		public virtual System.String getElementName()
		{
			return _elementName;
		}
		
		/// <summary> Get the caa level of an arraytype 
		/// </summary>
		/// <returns> int
		/// </returns>
		public override int getCaaLevel()
		{
			// An array takes the level of its element type.
			return _elementType.getCaaLevel();
		}
		
		/// <summary>
		/// Shared by every ArrayType instance; it is separate from the counter behind
		/// MainUtils.generateId.
		/// </summary>
		[JavaFlags(8)]
		public static int id = 0;
		[JavaFlags(0)]
		public com.quavanex.catjwsinfra.catjwsitools.model.IType _elementType;
		[JavaFlags(0)]
		public global::java.util.List _dimensions = null;
		/// <summary>
		/// This field hides Base's _id of the same name, so getIdentifier returns the Base id while
		/// equality and hashing use this serial.
		/// </summary>
		[JavaFlags(0)]
		public int _id;
		[JavaFlags(0)]
		public System.String _elementName;
	}
}
