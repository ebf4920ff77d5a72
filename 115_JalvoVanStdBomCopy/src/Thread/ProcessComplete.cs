/*
 * Callback signature invoked with a single node processor that has finished.
 */
using System.Web;
using JalvoVan.Std.Bom.Copy.Interfaces;

namespace JalvoVan.Std.Bom.Copy.Thread
{
    public delegate void ProcessComplete(INodeProcessor nodeProcessor);
}
