/*
 * Contract for a database that exposes only a read-only alias and name.
 */
namespace JalvoVan.Std.Common.CAB.JalvoVan.Interfaces
{
    public interface IJalvoVanDatabase
    {
        string Alias { get; }
        string Name { get; }
        
    }
}
