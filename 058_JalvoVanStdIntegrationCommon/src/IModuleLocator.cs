/*
 * Returns module locations as an array of strings.
 */
namespace JalvoVan.Std.Integration.Common
{
    public interface IModuleLocator
    {
        string[] Locate();
    }
}
