/*
 * Declares a link between two node ids, and an id-keyed link map that can test for one link
 * object.
 */
using System.Collections.Generic;
namespace JalvoVan.Std.Integration.Common
{
    public interface ILink
    {
        int Source { get; set; }
        int Target { get; set; }
        IList<ISatellite> Satellites { get;}
        bool Visited { get; set; }
    }
    public interface ILinks: IDictionary<int,ILink>
    {
        bool ContainsInstance(ILink link);
    }
}
