/*
 * Loads an assembly by name, then creates instances of its types.
 */
namespace JalvoVan.Std.Sequence.Service.Common
{
	public interface IAssemblyBinder
	{
		void SetAssemblyInstance(string assemblyName);
		void GetObjectFromAssembly(string typeName, out object objectInstance, object[] parameters);
	}
}
