namespace JalvoVan.Std.Bom.Interfaces
{
    /// <summary>
    /// Stores preference values by key (056's SmConfigStore keeps them in the system configuration).
    /// Declared here until 114 (this namespace's part) holds it.
    /// </summary>
    public interface IPersistencyStore
    {
        void Store(string key, object value);
        object Restore(string key);
    }
}
