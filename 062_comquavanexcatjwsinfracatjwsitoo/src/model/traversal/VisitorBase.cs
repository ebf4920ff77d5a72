/*
 * Supplies a do-nothing visitor whose callbacks each write only a trace line, "visitX " followed
 * by the element's name, when MainUtils.intTrace reports it is activated. A subclass overrides the
 * callbacks it cares about and inherits tracing for the rest; DFSTraversal overrides all but
 * visitException. The base walks no children, so reaching nested elements is left to the subclass.
 */
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using com.quavanex.catjwsinfra.catjwsitools.frontend;
using com.quavanex.catjwsinfra.catjwsitools.model;

namespace com.quavanex.catjwsinfra.catjwsitools.model.traversal
{
	[JavaInterfaces("1;com/quavanex/catjwsinfra/catjwsitools/model/traversal/IVisitor;")]
	public abstract class VisitorBase : IVisitor
	{
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/CompilerException;")]
		public virtual void visitModel(IModel model)
		{
			// The message is built only inside the check, so no string work happens while tracing
			// is off. For example, a model named "M" prints "visitModel M".
			if (MainUtils.intTrace.isActivated()) {
				MainUtils.intTrace.println(new java.lang.StringBuffer().append("visitModel ").append(model.getName()).ToString());
			}
		}

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/CompilerException;")]
		public virtual void visitInterface(IInterface interf)
		{
			if (MainUtils.intTrace.isActivated()) {
				MainUtils.intTrace.println(new java.lang.StringBuffer().append("visitInterface ").append(interf.getName()).ToString());
			}
		}

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/CompilerException;")]
		public virtual void visitMethod(IMethod method)
		{
			if (MainUtils.intTrace.isActivated()) {
				MainUtils.intTrace.println(new java.lang.StringBuffer().append("visitMethod ").append(method.getName()).ToString());
			}
		}

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/CompilerException;")]
		public virtual void visitParameter(IParameter parameter)
		{
			if (MainUtils.intTrace.isActivated()) {
				MainUtils.intTrace.println(new java.lang.StringBuffer().append("visitParameter ").append(parameter.getName()).ToString());
			}
		}

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/CompilerException;")]
		public virtual void visitType(IType type)
		{
			if (MainUtils.intTrace.isActivated()) {
				MainUtils.intTrace.println(new java.lang.StringBuffer().append("visitType ").append(type.getName()).ToString());
			}
		}

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/CompilerException;")]
		public virtual void visitStructureType(IStructureType @struct)
		{
			if (MainUtils.intTrace.isActivated()) {
				MainUtils.intTrace.println(new java.lang.StringBuffer().append("visitStructureType ").append(@struct.getName()).ToString());
			}
		}

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/CompilerException;")]
		public virtual void visitField(IField field)
		{
			if (MainUtils.intTrace.isActivated()) {
				MainUtils.intTrace.println(new java.lang.StringBuffer().append("visitField ").append(field.getName()).ToString());
			}
		}

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/CompilerException;")]
		public virtual void visitArrayType(IArrayType arrayType)
		{
			if (MainUtils.intTrace.isActivated()) {
				MainUtils.intTrace.println(new java.lang.StringBuffer().append("visitArrayType ").append(arrayType.getName()).ToString());
			}
		}

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/CompilerException;")]
		public virtual void visitReplicaType(IReplicaType replicaType)
		{
			if (MainUtils.intTrace.isActivated()) {
				MainUtils.intTrace.println(new java.lang.StringBuffer().append("visitReplicaType ").append(replicaType.getName()).ToString());
			}
		}

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/CompilerException;")]
		public virtual void visitException(IException exception)
		{
			if (MainUtils.intTrace.isActivated()) {
				MainUtils.intTrace.println(new java.lang.StringBuffer().append("visitException ").append(exception.getName()).ToString());
			}
		}

		/// <summary>
		/// Takes no arguments and sets no state. Subclasses keep whatever state they need, as
		/// DFSTraversal does with its visitor and filter.
		/// </summary>
		public VisitorBase()
		{
		}


		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227076)]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
