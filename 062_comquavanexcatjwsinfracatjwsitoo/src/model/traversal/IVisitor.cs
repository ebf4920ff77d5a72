/*
 * Visitor over the model with one method per element kind, from the model root down to fields,
 * exceptions and the three IType subtypes. Every method may throw CompilerException, and
 * IVisitable.acceptVisitor and IVisitorTraveral.traverse both declare that same exception.
 */
using com.ms.vjsharp.cor;
namespace com.quavanex.catjwsinfra.catjwsitools.model.traversal
{
	[JavaInterface]
	public interface IVisitor
	{
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/CompilerException;")]
		void visitModel(com.quavanex.catjwsinfra.catjwsitools.model.IModel model);

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/CompilerException;")]
		void visitInterface(com.quavanex.catjwsinfra.catjwsitools.model.IInterface interf);

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/CompilerException;")]
		void visitMethod(com.quavanex.catjwsinfra.catjwsitools.model.IMethod method);

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/CompilerException;")]
		void visitParameter(com.quavanex.catjwsinfra.catjwsitools.model.IParameter parameter);

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/CompilerException;")]
		void visitField(com.quavanex.catjwsinfra.catjwsitools.model.IField field);

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/CompilerException;")]
		void visitException(com.quavanex.catjwsinfra.catjwsitools.model.IException exception);

		/// <summary>
		/// visitType takes the base IType, while structure, array and replica types each have their
		/// own method that takes the subtype.
		/// </summary>
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/CompilerException;")]
		void visitType(com.quavanex.catjwsinfra.catjwsitools.model.IType type);

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/CompilerException;")]
		void visitStructureType(com.quavanex.catjwsinfra.catjwsitools.model.IStructureType @struct);

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/CompilerException;")]
		void visitArrayType(com.quavanex.catjwsinfra.catjwsitools.model.IArrayType arrayType);

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/CompilerException;")]
		void visitReplicaType(com.quavanex.catjwsinfra.catjwsitools.model.IReplicaType replicaType);
	}

}
