/*
 * Describes how nodes of one type map to another. A list of mappers copies attribute values, and a
 * list of mapping conditions decides when a mapping applies. Nested link mappings are stored by
 * link node type and filtered against a concrete link by their own conditions. Instances come only
 * from Create, which sets both node types and their names; the rest is filled afterwards through
 * the properties and the Add and Remove calls. Clone builds a mapping with new condition and
 * mapper lists, copying each entry that is cloneable and sharing the others.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using JalvoVan.Std.Bom.Maps.Interfaces;
using JalvoVan.Std.Bom.Maps.XMLMappings;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Maps
{
	public class NodeMapping : INodeMapping, ICloneable
	{
        private INodeType sourceNodeType;
        private INodeType targetNodeType;
        private IMappingConditions mappingConditions;
        private List<IMapper> mappers;
        /// <summary>
        /// Nested mappings for links; GetLinkMappings asks it for the entries registered under a
        /// link's node type.
        /// </summary>
        private MappingsListBase<INodeMapping> linkMappings;
        /// <summary>
        /// Null until RelationLinkType is set; SupportsRelationLink tells whether this mapping's
        /// node types allow one.
        /// </summary>
        private ILinkNodeType relationLink;

        /// <summary>
        /// Create sets these names and Clone copies them; the SourceNodeType and TargetNodeType
        /// setters leave them unchanged.
        /// </summary>
        public string sourceNodeTypeName;
        public string targetNodeTypeName;

        /// <summary>
        /// Private, so Create is the only way to build one; both lists start empty and the relation
        /// link starts null.
        /// </summary>
        private NodeMapping(INodeType sourceNodeType, INodeType destinationNodeType)
        {
            this.sourceNodeType = sourceNodeType;
            this.targetNodeType = destinationNodeType;
            this.mappingConditions = new MappingConditionsList();
            this.mappers = new List<IMapper>();
            linkMappings = new MappingsListBase<INodeMapping>();
            relationLink = null;
        }

        /// <summary>
        /// The setter accepts any list, including null; Clone copies conditions only when the list
        /// is non-null.
        /// </summary>
        public IMappingConditions MappingConditions
        {
            get
            {
                return mappingConditions;
            }
            set
            {
                this.mappingConditions = value;
            }
        }

        /// <summary>
        /// Runs every mapper in list order on the same source and destination, so a later mapper
        /// acts after the earlier ones; with no mappers nothing happens.
        /// </summary>
        public void MapAttributes(INodeAttributes sourceAttributes, INodeAttributes destinationAttributes)
        {
            foreach (IMapper mapper in this.mappers)
            {
                mapper.MapAttributes(sourceAttributes, destinationAttributes);
            }
        }

        public INodeType SourceNodeType
        {
            get
            {
                return this.sourceNodeType;
            }
            set
            {
                this.sourceNodeType = value;
            }
        }

        public INodeType TargetNodeType
        {
            get
            {
                return this.targetNodeType;
            }
            set
            {
                this.targetNodeType = value;
            }
        }

        public void AddLinkMapping(INodeMapping nodeMapping)
        {
            this.linkMappings.Add(nodeMapping);
        }

        public void RemoveLinkMapping(INodeMapping linkNodeMapping)
        {
            this.linkMappings.Remove(linkNodeMapping);
        }

        /// <summary>
        /// Returns, in stored order, the link mappings for link.NodeType whose own conditions all
        /// hold for the link; a candidate with no conditions always passes.
        /// </summary>
        public INodeMapping[] GetLinkMappings(ILink link)
        {
            List<INodeMapping> list = new List<INodeMapping>();
            IList<INodeMapping> mappings = this.linkMappings.Get(link.NodeType);

            foreach (INodeMapping nodeMapping in mappings)
            {
                bool conditionResult = true;
                IEnumerator enumerator = nodeMapping.MappingConditions.GetEnumerator();

                // Conditions are combined with AND and evaluation stops at the first false one:
                // with A true, B false, C, the condition C is never evaluated and the mapping is
                // left out.
                while (conditionResult && enumerator.MoveNext())
                {
                    IMappingCondition mappingCondition = (IMappingCondition)enumerator.Current;
                    conditionResult = mappingCondition.Evaluate(link);
                }

                if (conditionResult)
                {
                    list.Add(nodeMapping);
                }
            }

            return list.ToArray();
        }

        public System.Collections.IEnumerator GetLinkMappingsEnumerator()
        {
            return this.linkMappings.GetEnumerator();
        }

        public ILinkNodeType RelationLinkType
        {
            get
            {
                return relationLink;
            }
            set
            {
                relationLink = value;
            }
        }

        public IList<IMapper> Mappers
        {
            get
            {
                return mappers;
            }
        }

        public bool SupportsRelationLink
        {
            get
            {
                // True only when neither node type is a link node type; a null node type counts as
                // not being one, because `is` yields false for null.
                return !(SourceNodeType is IBaseLinkNodeType) && !(TargetNodeType is IBaseLinkNodeType);
            }
        }

        public static NodeMapping Create(INodeType sourceNodeType, INodeType destinationNodeType, string sourceNodeTypeName, string destinationNodeTypeName)
        {
            NodeMapping nodeMapping = new NodeMapping(sourceNodeType, destinationNodeType);
            nodeMapping.sourceNodeTypeName = sourceNodeTypeName;
            nodeMapping.targetNodeTypeName = destinationNodeTypeName;
            return nodeMapping;
        }

        #region ICloneable Members

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public INodeMapping Clone()
        {
            // Create gives the copy fresh empty lists, which the steps below fill.
            NodeMapping nodeMapping = Create(this.sourceNodeType, this.targetNodeType, this.sourceNodeTypeName, this.targetNodeTypeName);

            if (mappingConditions != null)
            {
                MappingConditionsList newMappingConditions = new MappingConditionsList();
                foreach (IMappingCondition mappingCondition in mappingConditions)
                {
                    // A cloneable condition is copied through MappingAttributesCondition.Clone;
                    // any other condition object is shared by both mappings.
                    if (mappingCondition is ICloneable)
                    {
                        newMappingConditions.Add((IMappingCondition)((MappingAttributesCondition)mappingCondition).Clone());
                    }
                    else
                    {
                        newMappingConditions.Add(mappingCondition);
                    }
                }
                // When mappingConditions is null this block is skipped and the copy keeps the
                // empty list from Create.
                nodeMapping.MappingConditions = newMappingConditions;
            }
            if (Mappers != null)
            {
                foreach (IMapper mapper in mappers)
                {
                    // Cloneable mappers are copied; other mappers are shared between the original
                    // and the copy.
                    if (mapper is ICloneable)
                    {
                        nodeMapping.Mappers.Add((IMapper)((ICloneable)mapper).Clone());
                    }
                    else
                    {
                        nodeMapping.Mappers.Add(mapper);
                    }
                }
            }
            // The link mappings are replaced by whatever MappingsListBase.Clone returns, not
            // copied entry by entry here.
            nodeMapping.linkMappings = (MappingsListBase<INodeMapping>)this.linkMappings.Clone();
            // A relation link that is not cloneable, null included, is shared as the same
            // reference.
            if (relationLink is ICloneable)
            {
                nodeMapping.relationLink = (ILinkNodeType)((ICloneable)relationLink).Clone();
            }
            else
            {
                nodeMapping.relationLink = relationLink;
            }

            return nodeMapping;
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        #endregion
    }
}
