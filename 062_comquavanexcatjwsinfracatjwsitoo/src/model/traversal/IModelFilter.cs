/*
 * Predicate over model elements: acceptElement gives a yes-or-no answer for each element.
 */
using com.quavanex.catjwsinfra.catjwsitools.model;
using com.ms.vjsharp.cor;
namespace com.quavanex.catjwsinfra.catjwsitools.model.traversal
{
	[JavaInterface]
	public interface IModelFilter
	{
		bool acceptElement(IModelElement element);
	}
}
