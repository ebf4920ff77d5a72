/*
 * Supplies tree and node readers, writers and a node builder; the tree writer takes the tree to
 * write.
 */
namespace JalvoVan.Std.Integration.Common
{
    public interface IActivitiesFactory
    {
        ITreeReader TreeReader { get; }
        ITreeWriter TreeWriter(IDataTree tree);
        INodeReader NodeReader { get; }
        INodeWriter NodeWriter { get; }
        INodeBuilder NodeBuilder { get; }
    }

}
