/*
 * Extends the before and after node hooks with a setter that receives an array of destination
 * details.
 */
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Copy.Interfaces
{
    public interface IDestinationsCopyNodeStorageExtension : ICopyNodeStorageExtension
    {
        void SetDestinationsDetails(ICopyDestinationDetails[] destinationsDetails);
    }
}
