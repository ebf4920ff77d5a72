/*
 * Declares an XPath cursor: Name and Value read the current node, the Move methods reposition it,
 * and Select returns an iterator of further navigators.
 */
using System;
using System.Xml.XPath;

namespace JalvoVan.Std.MatrixIntegration.SchemaMappings
{
    public interface IXPathNavigatorWrapper
    {
        string Name { get; }
        string Value { get; }
        bool MoveToFirstAttribute();
        bool MoveToNextAttribute();
        void MoveToRoot();
        IXPathNodeIteratorWrapper Select(String xpath);
        void AddNamespaceToNamespaceManager();
    }
}
