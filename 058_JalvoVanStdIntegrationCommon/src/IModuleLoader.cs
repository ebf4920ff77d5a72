/*
 * Loads a module from the assembly file name it is given.
 */
namespace JalvoVan.Std.Integration.Common
{
    public interface IModuleLoader
    {
        void Load(string assemblyFileName);
    }
}
