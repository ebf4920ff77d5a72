/*
 * Lock and unlock calls, plus a query that reports whether it is currently locked.
 */
namespace JalvoVan.Std.Bom.Copy.Interfaces
{
    public interface ILockingStructureMechanism
    {
        void Unlock();
        void Lock();
        bool isLocked();
    }
}
