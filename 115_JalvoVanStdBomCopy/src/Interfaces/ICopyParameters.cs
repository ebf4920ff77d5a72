/*
 * Read-only inputs that give a source node and a mapping, both exposed through getters only.
 */
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Bom.Maps.Interfaces;

namespace JalvoVan.Std.Bom.Copy.Interfaces
{
    public interface ICopyParameters
    {
        INode SourceObject
        {
            get;
        }

        IMapping Mapping
        {
            get;    
        }
    }
}
