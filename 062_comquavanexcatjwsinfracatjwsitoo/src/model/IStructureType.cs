/*
 * Structure type that exposes its fields as an ordered Java List.
 */
using com.ms.vjsharp.cor;
namespace com.quavanex.catjwsinfra.catjwsitools.model
{
	[JavaInterfaces("1;com/quavanex/catjwsinfra/catjwsitools/model/IType;")]
	[JavaInterface]
	public interface IStructureType : IType
	{
		java.util.List getFields();
	}

}
