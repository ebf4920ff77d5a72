/*
 * Holds one read-write flag for whether results are shown in the BOM editor.
 */
namespace JalvoVan.Std.Bom.Copy.Interfaces
{
    public interface ICopyPersistencyStorage
    {
        bool ShowResultsInBomEditor { get; set; }

    }
}
