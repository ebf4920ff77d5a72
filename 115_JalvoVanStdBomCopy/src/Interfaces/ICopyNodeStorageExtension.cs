/*
 * Pair of hooks that take a node, one for before an operation and one for after it.
 */
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Copy.Interfaces
{
    public interface ICopyNodeStorageExtension
    {
        void BeforeOperation(INode node);
        void AfterOperation(INode node);
    }
}
