/*
 * Declares a factory that hands out ILock instances.
 */
namespace JalvoVan.Std.Bom.Interfaces
{
    public interface ILockFactory
    {
        ILock GetLock();
    }
}
