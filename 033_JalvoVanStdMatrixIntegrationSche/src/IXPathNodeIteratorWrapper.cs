/*
 * Declares the iterator that Select returns; MoveNext advances it, and Current gives each node as
 * a navigator.
 */
using System.Xml.XPath;

namespace JalvoVan.Std.MatrixIntegration.SchemaMappings
{
    public interface IXPathNodeIteratorWrapper
    {
        bool MoveNext();
        IXPathNavigatorWrapper Current { get; }
        int Count { get; }
    }
}
