/*
 * Structure field: exposes its type, its IStructureType and a flag telling whether it is
 * marshalled as an attribute.
 */
using com.ms.vjsharp.cor;
namespace com.quavanex.catjwsinfra.catjwsitools.model
{
	[JavaInterfaces("1;com/quavanex/catjwsinfra/catjwsitools/model/IModelElement;")]
	[JavaInterface]
	public interface IField : IModelElement
	{
		IType getType();
		IStructureType getStructure();
		bool marshalAsAttribute();
	}
}
