using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl
{
	using model = com.quavanex.catjwsinfra.catjwsitools.model;
	
	using CompilerException = com.quavanex.catjwsinfra.catjwsitools.frontend.CompilerException;
	using MainUtils = com.quavanex.catjwsinfra.catjwsitools.frontend.MainUtils;
	using QName = javax.xml.@namespace.QName;

	/// <summary>
	/// Root of all model elements. It holds the name, the documentation, extensions keyed by
	/// identifier, and a numeric id.
	/// </summary>
	[JavaInterfaces("4;java/lang/Comparable;com/quavanex/catjwsinfra/catjwsitools/model/IModelElement;com/quavanex/catjwsinfra/catjwsitools/model/traversal/IVisitable;com/quavanex/catjwsinfra/catjwsitools/model/IIdentified;")]
	public abstract class Base:global::java.lang.Comparable, com.quavanex.catjwsinfra.catjwsitools.model.IModelElement, com.quavanex.catjwsinfra.catjwsitools.model.traversal.IVisitable, com.quavanex.catjwsinfra.catjwsitools.model.IIdentified
	{
		/// <summary>Compares two elements by the text of their names</summary> 
		/// <param name="o"></param>
		/// <returns int="java.lang.int"/> 
		public virtual int compareTo(System.Object o)
		{
			// Orders by the string form of the QName using ordinal comparison. The cast throws for
			// an argument that is not a Base.
			Base that = (Base) o;
			return System.String.CompareOrdinal(this.getName().ToString(), that.getName().ToString());
		}
		
		/// <summary>Handler method for getName</summary>
		/// <returns itype="javax.xml.namespace.QName"/> 
		public virtual QName getName()
		{
			return _name;
		}
		
		/// <summary>Handler method for setName</summary>
		/// <param name="name">required</param>
		public virtual void  setName(QName name)
		{
			_name = name;
		}

		/// <summary>Handler method for getDocumentation</summary>
		/// <returns itype="java.lang.String"/> 
		public virtual System.String getDocumentation()
		{
			return _documentation;
		}
		
		/// <summary>Handler method for getAdditionalDocumentation</summary>
		/// <returns itype="java.util.List">&lt;String&gt;</returns> 
		public virtual global::java.util.List getAdditionalDocumentation()
		{
			// Returns a copy, so callers cannot change the stored list.
			return new global::java.util.ArrayList(_additionalDocummentation);
		}
		
		/// <summary>Handler method for getExtension</summary>
		/// <param name="identifier">required</param>
		/// <returns itype="com.quavanex.catjwsinfra.catjwsitools.model.IModelExtension"/> 
		public virtual com.quavanex.catjwsinfra.catjwsitools.model.IModelExtension getExtension(System.String identifier)
		{
			// Returns null when nothing is registered under identifier.
			return (com.quavanex.catjwsinfra.catjwsitools.model.IModelExtension) _extensions.get(identifier);
		}
		
		/// <summary>Handler method for getExtensions</summary>
		/// <returns itype="java.util.List">&lt;ModelExtension&gt;</returns> 
		public virtual global::java.util.List getExtensions()
		{
			// The order of extensions follows the HashMap, not the order in which they were added.
			return new global::java.util.ArrayList(_extensions.values());
		}
		
		/// <summary>Handler method for addExtension</summary> 
		/// <param name="identifier">required</param> 
		/// <itype>com.quavanex.catjwsinfra.catjwsitools.model.ModelExtension</itype>
		/// <param name="extension">required</param> 
		public virtual void  addExtension(System.String identifier, System.Object extension)
		{
			// Adding a second extension under the same identifier replaces the first.
			_extensions.put(identifier, extension);
		}
		
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/CompilerException;")]
		public abstract void  acceptVisitor(com.quavanex.catjwsinfra.catjwsitools.model.traversal.IVisitor visitor);
		/// <summary> Handler method for getIdentifier
		/// </summary>
		public virtual int getIdentifier()
		{
			return _id;
		}
		/// <summary> Handler method for getCaaLevel
		/// </summary>
		/// <returns> int
		/// </returns>
		public abstract int getCaaLevel();
		/// <summary> Handler method for getDirectTypes
		/// </summary>
		public abstract global::java.util.Set getDirectTypes();
		/// <summary> Handler method for getTypes
		/// </summary>
		public abstract global::java.util.Set getTypes();
		
		[JavaFlags(0)]
		public QName _name = null;
		[JavaFlags(0)]
		public global::java.util.Map _extensions = null;
		[JavaFlags(0)]
		public int _id;
		[JavaFlags(0)]
		public System.String _documentation;
		[JavaFlags(0)]
		public global::java.util.List _additionalDocummentation;

		public Base(QName name, System.String documentation, global::java.util.List additionalDocumentation)
		{
			this._name = name;
			this._documentation = documentation;
			// A null list becomes an empty one. Any other list is copied.
			_additionalDocummentation = (additionalDocumentation == null)?new global::java.util.ArrayList():new global::java.util.ArrayList(additionalDocumentation);
			_extensions = new global::java.util.HashMap();
			// Every element of every subclass takes the next value from MainUtils.generateId, so
			// ids increase in construction order within a run.
			_id = MainUtils.generateId();
		}
	}
}
