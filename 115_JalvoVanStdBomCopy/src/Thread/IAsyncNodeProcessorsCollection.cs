/*
 * Contract for a group of node processors that are added one by one, started together, and report
 * success or failure for the whole group through events.
 */
using JalvoVan.Std.Bom.Copy.Interfaces;

namespace JalvoVan.Std.Bom.Copy.Thread
{
    public interface IAsyncNodeProcessorsCollection
    {
        event ProcessCollectionFailure onProcessCollectionFailure;
        event ProcessCollectionComplete onProcessCollectionComplete;

        void BeginProcess();

        void AddProcessor(INodeProcessor nodeProcessor);
    }
}
