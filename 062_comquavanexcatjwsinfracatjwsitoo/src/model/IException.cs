/*
 * Exception in the model, linked to its IType and to a set of methods.
 */
using com.ms.vjsharp.cor;
namespace com.quavanex.catjwsinfra.catjwsitools.model
{
	[JavaInterfaces("1;com/quavanex/catjwsinfra/catjwsitools/model/IModelElement;")]
	[JavaInterface]
	public interface IException : IModelElement
	{
		IType getType();
		java.util.Set getMethods();
	}

}
