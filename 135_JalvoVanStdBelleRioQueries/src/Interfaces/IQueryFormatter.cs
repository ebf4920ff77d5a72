/*
 * Contract reporting a node count and rendering nodes as strings, whole or paged.
 */
namespace JalvoVan.Std.BelleRio.Queries.Interfaces
{
    public interface IQueryFormatter
    {
        int NodesCount { get; }

        string GetNodes();
        string GetNodesByPage(int pageNumber);
    }
}
