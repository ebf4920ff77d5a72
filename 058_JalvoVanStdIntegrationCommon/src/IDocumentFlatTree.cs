/*
 * Adds to IFlatTree a string-keyed lookup of the document nodes for one file name.
 */
using System.Collections.Generic;

namespace JalvoVan.Std.Integration.Common
{
    public interface IDocumentFlatTree : IFlatTree
    {
        IDictionary<string, IDocumentNode> GetCommonFileNodes(string fileName);
    }
}
