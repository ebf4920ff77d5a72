/*
 * Walks from a visitable root with a visitor through traverse; a CompilerException raised while
 * visiting may propagate out of the call.
 */
using com.ms.vjsharp.cor;
namespace com.quavanex.catjwsinfra.catjwsitools.model.traversal
{
	[JavaInterface]
	public interface IVisitorTraveral
	{
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/CompilerException;")]
		void traverse(IVisitable root, IVisitor visitor);
	}
}
