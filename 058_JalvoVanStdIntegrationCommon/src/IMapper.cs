/*
 * Reads the requested properties of a group into a name-to-value map, and writes such a map back.
 */
using System.Collections.Generic;

namespace JalvoVan.Std.Integration.Common
{
    public interface IMapper
    {
        string Name{get;}
        IDictionary<string, string> ReadValues(string group, string[] properties);
        void WriteValues(string group, IDictionary<string, string> properties);
    }
}
