/*
 * Callback signature for a failed collection: its processors, the processor that threw, and the
 * exception.
 */
using System;
using JalvoVan.Std.Bom.Copy.Interfaces;

namespace JalvoVan.Std.Bom.Copy.Thread
{
    public delegate void ProcessCollectionFailure(INodeProcessor[] nodeProcessors, INodeProcessor exceptionalProcessor, Exception e);
    
}
