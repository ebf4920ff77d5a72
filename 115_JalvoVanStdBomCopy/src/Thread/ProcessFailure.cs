/*
 * Callback signature for a single node processor failing, with its exception.
 */
using System;
using JalvoVan.Std.Bom.Copy.Interfaces;

namespace JalvoVan.Std.Bom.Copy.Thread
{
    public delegate void ProcessFailure(INodeProcessor nodeProcessor, Exception e);
}
