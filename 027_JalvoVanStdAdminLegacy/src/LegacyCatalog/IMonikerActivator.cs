/*
 * Resolves a moniker string to a T, as the COM loader's activators do.
 */
namespace JalvoVan.Std.Admin.Legacy.LegacyCatalog
{
    interface IMonikerActivator<T>
    {
        T Create(string value);
    }
}
