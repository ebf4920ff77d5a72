/*
 * Destination logic behavior whose handler receives a source node, the destination details and a
 * selection flag.
 */
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Copy.Interfaces
{
    public interface ISecuredByLogicBehavior: ICopyDestinationLogicBehavior
    {
        void Handle(INode source, ICopyDestinationDetails destination, bool isSelected);
    }
}
