/*
 * Declares a lookup of a configuration value by string key, typed as T.
 */
namespace JalvoVan.Std.Admin.Common
{
    public interface IConfigurationService
    {
        T GetConfiguration<T>(string key);
    }
}
