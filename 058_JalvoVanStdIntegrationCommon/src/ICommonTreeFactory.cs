/*
 * Supplies tree, node, link and document node objects, and creates document nodes either from
 * separate file, path, component and behavior strings or from an IFileDescription.
 */
namespace JalvoVan.Std.Integration.Common
{
    public interface ICommonTreeFactory
    {
        IDocumentTree DataTree { get; }
        INode Node { get; }
        ILink Link { get; }
        IDocumentNode DocumentNode { get; }
        IDocumentLink DocumentLink { get; }
        IDocumentNode CreateDocumentNode(string filename, string filepath, string componentName, string behavior);
        IDocumentNode CreateDocumentNode(IFileDescription fileDescription);
    }
}
