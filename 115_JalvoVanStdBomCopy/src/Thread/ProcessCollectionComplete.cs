/*
 * Callback signature for a completed collection, given its node processors.
 */
using JalvoVan.Std.Bom.Copy.Interfaces;

namespace JalvoVan.Std.Bom.Copy.Thread
{
    public delegate void ProcessCollectionComplete(INodeProcessor[] nodeProcessors);
}
