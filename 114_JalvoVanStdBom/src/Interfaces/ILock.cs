namespace JalvoVan.Std.Bom.Interfaces
{
    /// <summary>
    /// Marks a locked object
    /// </summary>
    public interface ILock
    {
        /// <summary>
        /// Get and Release are expected to be paired.
        /// </summary>
        void Get();
        void Release();
    }
}
