/*
 * Contract for a factory that returns an instance of whatever type the caller asks for.
 */
namespace JalvoVan.Std.Common.CAB.JalvoVan.Interfaces
{
    public interface IJalvoVanObjectsFactory
    {
        T Create<T>();
    }
}
