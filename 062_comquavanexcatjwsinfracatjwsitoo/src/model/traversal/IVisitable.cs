/*
 * Model node that accepts an IVisitor; the call may throw CompilerException from the frontend
 * package.
 */
using com.ms.vjsharp.cor;
namespace com.quavanex.catjwsinfra.catjwsitools.model.traversal
{
	[JavaInterface]
	public interface IVisitable
	{
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/CompilerException;")]
		void acceptVisitor(IVisitor visitor);
	}
}
