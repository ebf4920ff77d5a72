/*
 * Factory contract that creates query definitions, node types, node-type sources, order-by items
 * and node storage, and exposes an ISmSession. A node type needs an INodeTypeFactory, which
 * CreateNodeTypeFactory can build from ISmMetaInfo.
 */
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Data.JalvoVan.Interfaces;
using JalvoVan.Std.Data.JalvoVan;

namespace JalvoVan.Std.BelleRio.Queries.Interfaces
{
    public interface IQueryObjectFactory
    {
        ISmSession SmSession { get; }

        //Query
        IJalvoVanQueryDefinition CreateJalvoVanQueryDefinition(ISmQueryDefinition smQueryDefinition);

        //Nodes         
        INodeTypeFactory CreateNodeTypeFactory(ISmMetaInfo info);

        IJalvoVanNodeType CreateJalvoVanNodeType(ISmClass smClass, INodeTypeFactory nodeTypeFactory);

        IQueryNodeTypeSource CreateQueryNodeTypeSource(IJalvoVanQueryDefinition queryObject, INodeType nodeType, SourceRole role);

        //OrderBy
        IOrderByItem CreateOrderByItem();

        //NodeStorage
        INodesStorage CreateNodesStorage(ISmSession session, IJalvoVanNodeFactory nodeFactory);
    }
}
