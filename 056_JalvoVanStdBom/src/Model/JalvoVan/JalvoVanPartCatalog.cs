/*
 * Searches stored parts by attribute masks and returns them as part catalog items. GetPartsByMask
 * validates the node types, builds a case-insensitive query through SearchParts, and runs it
 * against the nodes storage. It then converts each returned node into an item that holds only the
 * requested attributes, as strings. Results keep the order in which the storage returns them.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using JalvoVan.Std.Bom.Exceptions;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Data;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Data.JalvoVan.Interfaces;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Bom.Model.JalvoVan
{
    public class JalvovanPartCatalog : IPartCatalog
    {
        public ISmSession smSession;

        private IQueryDefinitionFactory queryDefinitionFactory;
        private INodesStorage nodesStorage;

        public JalvovanPartCatalog(ISmSession smSession, IQueryDefinitionFactory queryDefinitionFactory,
                                   INodesStorage nodesStorage)
        {
            this.smSession = smSession;
            this.queryDefinitionFactory = queryDefinitionFactory;
            this.nodesStorage = nodesStorage;
        }

        public IPartCatalogItem[] GetPartsByMask(INodeType parentNodeType, INodeType nodeType,
                                                 IDictionary searchCriteria, string[] resultAttributes)
        {
            ValidateNodeTypes(parentNodeType, nodeType);
            ICollection collectionFromDb = SearchParts(parentNodeType, nodeType, searchCriteria);
            ArrayList result = new ArrayList();
            // Each retrieved node is cast to IJalvoVanNode, since its SmObject supplies the
            // catalog item's identifier and session.
            foreach (IJalvoVanNode node in collectionFromDb)
            {
                IPartCatalogItem item = GetPartCatalogItem(node, resultAttributes);
                result.Add(item);
            }
            return (IPartCatalogItem[])result.ToArray(typeof(IPartCatalogItem));
        }

        /// <summary>
        /// parentNodeType must be a JalvoVan node type; nodeType may be null, in which case the
        /// search falls back to the parent's super type.
        /// </summary>
        private static void ValidateNodeTypes(INodeType parentNodeType, INodeType nodeType)
        {
            if (parentNodeType is IJalvoVanNodeType == false)
            {
                throw new NodeTypeNotSupportedException((BomMessage)9609);
            }
            if(nodeType != null && nodeType is IJalvoVanNodeType == false)
            {
                throw new NodeTypeNotSupportedException((BomMessage)9609);
            }
        }

        private ICollection SearchParts(INodeType parentNodeType, INodeType nodeType, IDictionary searchCriteria)
        {

            // One query definition collects two conditions: one restricting the node type and one
            // holding all the attribute criteria.
            IQueryDefinition qd = this.queryDefinitionFactory.NewQueryDefinition();
            ((IJalvoVanQueryDefinition) qd).SmQueryDefinition.CaseSensitive = false;
            IRetrieveNodesCondition retrieveNodesCondition =
                (IRetrieveNodesCondition)qd.AddQueryCondition(SupportedConditionsTypes.retrieveNodesConditionType);
            // An explicit nodeType takes precedence. When it is null, the parent's super node type
            // is searched, and its attribute definitions are used to look up the criteria names.
            INodeType searchNodeType =
                nodeType != null ? nodeType : parentNodeType.SuperNodeType;
            retrieveNodesCondition.NodeType = searchNodeType;
            IAttributeDefinitionCollection attributeDefinitions = searchNodeType.AttributeDefinitions;
            INodeAttributesCondition nac =
                (INodeAttributesCondition)qd.AddQueryCondition(SupportedConditionsTypes.nodeAttributesConditionType);
            // Each key names an attribute of the search node type, and each value must be a
            // string. An empty dictionary adds no attribute criteria, leaving only the node type
            // restriction.
            foreach (string attrName in searchCriteria.Keys)
            {
                IAttributeDefinition attrDefinition = attributeDefinitions[attrName];
                string attrValue = (string)searchCriteria[attrName];
                AddAttributeSearchCondition(nac, searchNodeType, attrDefinition, attrValue);

            }
            return nodesStorage.RetrieveNodes(qd);
        }

        private static void AddAttributeSearchCondition(INodeAttributesCondition queryCondition, INodeType nodeType,
                                                        IAttributeDefinition attributeDefinition, string attributeValue)
        {
            object attrValue = attributeValue;
            // String attributes get a trailing '*' appended, so "BOLT" is sent as "BOLT*". Values
            // of other attribute types are passed through unchanged as the original string.
            if (attributeDefinition.AttributeType.Type == AttributeTypeEnum.String)
            {
                attrValue = string.Format("{0}*", attributeValue);
            }
            queryCondition.Add(nodeType, attributeDefinition.Name, "=", attrValue);
        }
        
        private static IPartCatalogItem GetPartCatalogItem(IJalvoVanNode node, string[] attributes)
        {
            // The item's identifier is built from the node's object id and class id, and the item
            // is bound to the session that owns the node's SmObject.
            IPartCatalogItem catalogItem = new global::JalvoVan.Std.Bom.JalvoVan.JalvovanPartCatalogItem(new global::JalvoVan.Std.Bom.JalvoVan.JalvovanIdentifier(node.SmObject.ObjectId, node.SmObject.ClassId), (ISmSession)node.SmObject.ObjectStore.Session);

            foreach (string attr in attributes)
            {
                object attrValue = node.Attributes[attr];
                // A missing attribute value becomes string.Empty, so every requested attribute
                // name is present in the item. Other values are stored through ToString.
                if (attrValue == null)
                {
                    attrValue = string.Empty;
                }
                catalogItem.Attributes.Add(attr, attrValue.ToString());
            }
            return catalogItem;
        }

    }
}
