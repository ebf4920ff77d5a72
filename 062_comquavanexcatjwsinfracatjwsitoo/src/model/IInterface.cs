/*
 * Model interface: links back to its IModel and lists its methods in order.
 */
using com.ms.vjsharp.cor;
namespace com.quavanex.catjwsinfra.catjwsitools.model
{
	[JavaInterfaces("1;com/quavanex/catjwsinfra/catjwsitools/model/IModelElement;")]
	[JavaInterface]
	public interface IInterface : IModelElement
	{
		IModel getModel();
		java.util.List getMethods();
	}

}
