/*
 * Reads a tree as id-based tables: node and link maps, root ids, int arrays per source id, key
 * lookup and Reset.
 */
namespace JalvoVan.Std.Integration.Common
{
    public interface IFlatTree
    {
        INodes Nodes { get; }
        ILinks Links { get; }

        string GetNodeKey(int source);
        int[] Roots { get; }
        int[] this[int source] { get; }
        int[] GetLinks(int source);
        bool IsRoot(int source);
        void Reset();
    }
}
