/*
 * Root model element holding sets of interfaces and exceptions, so neither set can contain
 * duplicates.
 */
using com.ms.vjsharp.cor;
namespace com.quavanex.catjwsinfra.catjwsitools.model
{
	[JavaInterfaces("1;com/quavanex/catjwsinfra/catjwsitools/model/IModelElement;")]
	[JavaInterface]
	public interface IModel : IModelElement
	{
		java.util.Set getInterfaces();
		java.util.Set getExceptions();
	}

}
