/*
 * Contract exposing a single read-only boolean, SupportKey.
 */
namespace JalvoVan.Std.Bom.JalvoVan.Interfaces
{
    public interface IConfigurationKeys
    {
        bool SupportKey { get; }
    }
}
