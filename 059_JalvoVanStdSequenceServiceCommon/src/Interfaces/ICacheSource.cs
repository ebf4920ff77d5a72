/*
 * Keyed string store for cache items that can be loaded and saved.
 */
using JalvoVan.Std.Sequence.Service.Common.Requests;

namespace JalvoVan.Std.Sequence.Service.Common.Interfaces
{
    public interface ICacheSource
    {
        string this[string itemId] { get; set; }

        void Load();
        void Save();
    }
}
