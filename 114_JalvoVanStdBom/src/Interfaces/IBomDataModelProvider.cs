using System.Runtime.InteropServices;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Interfaces
{
    /// <summary>
    /// IBomDataModelProvider contains methods and properties used to get instances of node type factory, lookup factory,
    /// query definistion factory, reference factory and behavior factory
    /// </summary>
    [ComVisible(false)]
    public interface IBomDataModelProvider
    {
        /// <summary>
        /// Get node type factory
        /// </summary>
        INodeTypeFactory NodeTypeFactory { get;}
        /// <summary>
        /// Get lookup factory
        /// </summary>
        ILookupFactory LookupFactory { get; }
        /// <summary>
        /// Get query definistion factory
        /// </summary>
        IQueryDefinitionFactory QueryDefinitionFactory { get; }
        /// <summary>
        /// Get node factory
        /// </summary>
        INodeFactory NodeFactory { get;}

        /// <summary>
        /// Get node storage schema
        /// </summary>
        INodeStorageSchema NodeStorageSchema { get; }
        /// <summary>
        /// Storage that retrievers such as SpecificationsNodeRetriever query.
        /// </summary>
        INodesStorage NodesStorage { get; }
        /// <summary>
        /// Get reference factory
        /// </summary>
        IReferenceFactory ReferenceFactory { get; }
        /// <summary>
        /// Get behavior factory
        /// </summary>
        IBehaviorFactory BehaviorFactory { get; }
        /// <summary>
        /// get the condition type fabric instance
        /// </summary>
        IConditionTypeFactory ConditionTypeFactory { get; }
        /// <summary>
        /// Get node type
        /// </summary>
        INodeType BaseNodeType { get; }
        /// <summary>
        /// Get link node type
        /// </summary>
        IBaseLinkNodeType DefaultLinkType { get; }
        /// <summary>
        /// Link type that SpecificationsNodeRetriever follows backwards.
        /// </summary>
        IBaseLinkNodeType SpecificationLinkType { get; }

    }

}
