/*
 * Forms the root of the model. The constructor copies the interface set and points each interface
 * at this model, then enforces CAA closure. An interface's level must not exceed any of its
 * methods' levels, and a StructureType's level must not exceed any of its fields' levels. A
 * violation throws FrontendException naming the offending element. getTypes gathers every type
 * reachable through the interfaces, and getCaaLevel is their minimum level, capped at 1.
 */
namespace com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl
{
	using com.ms.vjsharp.lang;
	using com.ms.vjsharp.cor;
	using System;
	using System.Runtime.CompilerServices;
	
	[JavaFlags(32)]
	[JavaInterfaces("1;com/quavanex/catjwsinfra/catjwsitools/model/IModel;")]
	public class Model : Base, com.quavanex.catjwsinfra.catjwsitools.model.IModel
	{
		[JavaFlags(0)]
		public global::java.util.Set _interfaces;

		/// <summary>
		/// Starts empty here and is handed out directly, not copied, by getExceptions.
		/// </summary>
		[JavaFlags(0)]
		public global::java.util.Set _exceptions;

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/FrontendException;")]
		public Model(javax.xml.@namespace.QName name, string documentation, global::java.util.List additionalDocumentation, global::java.util.Set interfaces) : base(name, documentation, additionalDocumentation)
		{
			if (name == null)
			{
				throw new global::java.lang.NullPointerException("Null model name");
			}
			// interfaces must be non-null. Interfaces that compare equal collapse into one entry
			// in the copy.
			this._interfaces = new global::java.util.HashSet(interfaces);
			this._exceptions = new global::java.util.HashSet();
			global::java.util.Iterator iterator = interfaces.iterator();
			while (iterator.hasNext())
			{
				Interface interface_ = (Interface)iterator.next();
				interface_._model = this;
				int caaLevel = interface_.getCaaLevel();
				global::java.util.List methods = interface_.getMethods();
				int i = 0;
				int methodCount = methods.size();
				while (i < methodCount)
				{
					Method method = (Method)methods.get(i);
					// Example: an interface at level 1 with a method whose parameter has level -1
					// gives a method level of -1. Since 1 > -1, this throws. An interface at level
					// -1 accepts any method.
					if (caaLevel > method.getCaaLevel())
					{
						throw new FrontendException(new global::java.lang.StringBuffer().append(new global::java.lang.StringBuffer().append(new global::java.lang.StringBuffer().append(new global::java.lang.StringBuffer().append("CAA transitive closure broken. The method ").append(method.getName().getLocalPart()).ToString()).append(" of interface ").ToString()).append(interface_.getName()).ToString()).append(" uses non-CAA types.").ToString());
					}
					i++;
				}
			}
			// Runs only after every interface is linked. It checks each StructureType reached
			// through getTypes, including ones nested inside others as far as each type's getTypes
			// reports them.
			iterator = this.getTypes().iterator();
			while (iterator.hasNext())
			{
				object type = iterator.next();
				if (type is StructureType)
				{
					StructureType structureType = (StructureType)type;
					int structureCaaLevel = structureType.getCaaLevel();
					global::java.util.List fields = structureType.getFields();
					int j = 0;
					int fieldCount = fields.size();
					while (j < fieldCount)
					{
						Field field = (Field)fields.get(j);
						if (structureCaaLevel > field.getCaaLevel())
						{
							throw new FrontendException(new global::java.lang.StringBuffer().append(new global::java.lang.StringBuffer().append(new global::java.lang.StringBuffer().append(new global::java.lang.StringBuffer().append("CAA transitive closure broken. The field ").append(field.getName().getLocalPart()).ToString()).append(" of structure ").ToString()).append(structureType.getName()).ToString()).append(" is not a CAA type or has not the valid level of exposure.").ToString());
						}
						j++;
					}
				}
			}
		}

		/// <summary>
		/// Returns a copy, so callers cannot change the model's interfaces through it.
		/// </summary>
		public virtual global::java.util.Set getInterfaces()
		{
			return new global::java.util.HashSet(this._interfaces);
		}

		public override global::java.util.Set getTypes()
		{
			global::java.util.Set set = new global::java.util.HashSet();
			global::java.util.Iterator iterator = this._interfaces.iterator();
			while (iterator.hasNext())
			{
				com.quavanex.catjwsinfra.catjwsitools.model.IModelElement iModelElement = (com.quavanex.catjwsinfra.catjwsitools.model.IModelElement)iterator.next();
				MainUtils.addAll(set, iModelElement.getTypes());
			}
			return set;
		}

		public override global::java.util.Set getDirectTypes()
		{
			global::java.util.Set set = new global::java.util.HashSet();
			global::java.util.Iterator iterator = this._interfaces.iterator();
			while (iterator.hasNext())
			{
				com.quavanex.catjwsinfra.catjwsitools.model.IModelElement iModelElement = (com.quavanex.catjwsinfra.catjwsitools.model.IModelElement)iterator.next();
				MainUtils.addAll(set, iModelElement.getDirectTypes());
			}
			return set;
		}

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/CompilerException;")]
		public override void acceptVisitor(com.quavanex.catjwsinfra.catjwsitools.model.traversal.IVisitor visitor)
		{
			visitor.visitModel(this);
		}

		public virtual global::java.util.Set getExceptions()
		{
			return this._exceptions;
		}

		/// <summary>
		/// Starts at 1, so a model with no interfaces reports 1. Otherwise the result is the lowest
		/// interface level.
		/// </summary>
		public override int getCaaLevel()
		{
			int level = 1;
			global::java.util.Iterator iterator = this._interfaces.iterator();
			while (iterator.hasNext())
			{
				Interface interface_ = (Interface)iterator.next();
				level = global::java.lang.Math.min(level, interface_.getCaaLevel());
			}
			return level;
		}
	}
}
