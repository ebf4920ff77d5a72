/*
 * Anything that exposes an integer identifier through getIdentifier.
 */
using com.ms.vjsharp.cor;
namespace com.quavanex.catjwsinfra.catjwsitools.model
{
	[JavaInterface]
	public interface IIdentified
	{
		int getIdentifier();
	}
}
