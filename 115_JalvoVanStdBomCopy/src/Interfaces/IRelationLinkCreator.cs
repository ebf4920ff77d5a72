/*
 * Contract for creating a link between two nodes for a given link node type.
 */
using System.Web;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Copy.Interfaces
{
    public interface IRelationLinkCreator
    {
        ILink CreateRelation(INode node1, INode node2, ILinkNodeType linkNodeType);
    }
}
