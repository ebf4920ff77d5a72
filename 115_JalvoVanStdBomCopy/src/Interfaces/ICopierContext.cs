/*
 * Exposes a node copier and a nodes storage through one read-only context object.
 */
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Copy.Interfaces
{
    public interface ICopierContext
    {
        INodeCopier NodeCopier 
        { 
            get;
        }

        INodesStorage NodesStorage 
        { 
            get;
        }
    }
}
