/*
 * Checks a whole mapping and reports every problem it finds rather than stopping at the first. For
 * each node mapping and each of its link mappings, it flags missing source or target node types,
 * target attribute names used by more than one mapper, and mappers rejected by a registered
 * validation strategy. Failures go into one NotValidNodeMapping per node mapping, with link
 * failures nested under their parent's record. IsMappingValid returns false with the collected
 * report, or true with a null report. Strategies must be registered through
 * AddMapperValidationStrategy before verifying, since with none only node types and duplicate
 * target names are checked.
 */
#region Using

using System.Collections;
using System.Collections.Generic;

using JalvoVan.Std.Bom.Maps.Interfaces;
using JalvoVan.Std.Bom.Maps.Mappers;
using JalvoVan.Std.Data.Interfaces;

#endregion

namespace JalvoVan.Std.Bom.Maps
{
    public class MappingVerifier : IMappingVerifier
    {
        #region C'tor

        public MappingVerifier()
        {
            mappersStrategiesList = new List<IMapperValidationStrategy>();
        }

        #endregion C'tor

        #region Public Methods

        /// <summary>
        /// Duplicate registrations are ignored, so each strategy is consulted at most once per
        /// mapper.
        /// </summary>
        public void AddMapperValidationStrategy( IMapperValidationStrategy mapperValidationStrategy )
        {
            if ( !mappersStrategiesList.Contains( mapperValidationStrategy ) )
            {
                mappersStrategiesList.Add( mapperValidationStrategy );
            }
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// A mapping with no node mappings is valid. For example, one node mapping with a null
        /// source node type yields false and a report holding one record whose
        /// NotValidSourceNodeTypeName carries the unresolved name.
        /// </summary>
        public bool IsMappingValid( IMapping mapping, out INotValidMapping notValidMapping )
        {
            bool isValid = true;
            // The report is built up front and discarded at the end when nothing failed.
            INotValidMapping notValidMappingTemp = new NotValidMapping( mapping.Name );

            IEnumerator mappingEnum = mapping.GetEnumerator();

            while ( mappingEnum.MoveNext() )
            {
                INodeMapping nodeMapping = (INodeMapping)mappingEnum.Current;
                IEnumerator mappersEnum = nodeMapping.Mappers.GetEnumerator();
                // The current record lives in the notValidNodeMapping field and is replaced for
                // every node mapping; AreMappersValid receives it by reference.
                notValidNodeMapping = new NotValidNodeMapping( nodeMapping );

                // The type name is read from NodeMapping's field because the resolved node type is
                // null here and cannot supply it.
                if ( nodeMapping.SourceNodeType == null )
                {
                    if ( nodeMapping is NodeMapping )
                    {
                        notValidNodeMapping.NotValidSourceNodeTypeName = ( (NodeMapping)nodeMapping ).sourceNodeTypeName;
                    }
                    else
                    {
                        notValidNodeMapping.NotValidSourceNodeTypeName = ( (NodeMapping)nodeMapping ).sourceNodeTypeName;
                    }
                    // Each add site tests Contains, so a record reaches the report at most once
                    // even when several checks fail for the same node mapping.
                    if ( !notValidMappingTemp.NotValidNodeMappingList.Contains( notValidNodeMapping ) )
                    {
                        notValidMappingTemp.AddNotValidNodeMapping( notValidNodeMapping );
                    }
                    isValid = false;
                }

                if ( nodeMapping.TargetNodeType == null )
                {
                    if ( nodeMapping is NodeMapping )
                    {
                        notValidNodeMapping.NotValidTargetNodeTypeName = ( (NodeMapping)nodeMapping ).targetNodeTypeName;
                    }
                    else
                    {
                        notValidNodeMapping.NotValidTargetNodeTypeName = ( (NodeMapping)nodeMapping ).targetNodeTypeName;
                    }
                    if ( !notValidMappingTemp.NotValidNodeMappingList.Contains( notValidNodeMapping ) )
                    {
                        notValidMappingTemp.AddNotValidNodeMapping( notValidNodeMapping );
                    }

                    isValid = false;
                }

                // Mapper checks run even after a node type is missing, so one record can carry
                // type names and invalid mappers together.
                if ( !AreMappersValid( mappersEnum, nodeMapping, ref notValidNodeMapping ) )
                {
                    if ( !notValidMappingTemp.NotValidNodeMappingList.Contains( notValidNodeMapping ) )
                    {
                        notValidMappingTemp.AddNotValidNodeMapping( notValidNodeMapping );
                    }
                    isValid = false;
                }

                // Link mappings get their own records, nested under the parent record. Any failing
                // link also puts the parent record in the report, even when the parent itself
                // passed.
                IEnumerator linksNodeMapping = nodeMapping.GetLinkMappingsEnumerator();

                while ( linksNodeMapping.MoveNext() )
                {
                    INodeMapping linkNodeMapping = (INodeMapping)linksNodeMapping.Current;
                    IEnumerator linkMappersEnum = linkNodeMapping.Mappers.GetEnumerator();
                    notValidLinkNodeMapping = new NotValidNodeMapping( linkNodeMapping );

                    if ( linkNodeMapping.SourceNodeType == null )
                    {
                        if ( linkNodeMapping is NodeMapping )
                        {
                            notValidLinkNodeMapping.NotValidSourceNodeTypeName = ( (NodeMapping)linkNodeMapping ).sourceNodeTypeName;
                        }
                        else
                        {
                            notValidLinkNodeMapping.NotValidSourceNodeTypeName = ( (NodeMapping)linkNodeMapping ).sourceNodeTypeName;
                        }

                        if ( !notValidNodeMapping.NotValidLinks.Contains( notValidLinkNodeMapping ) )
                        {
                            notValidNodeMapping.AddNotValidLinkNodeMapping( notValidLinkNodeMapping );
                        }

                        if ( !notValidMappingTemp.NotValidNodeMappingList.Contains( notValidNodeMapping ) )
                        {
                            notValidMappingTemp.AddNotValidNodeMapping( notValidNodeMapping );
                        }
                        isValid = false;
                    }

                    if ( linkNodeMapping.TargetNodeType == null )
                    {
                        if ( linkNodeMapping is NodeMapping )
                        {
                            notValidLinkNodeMapping.NotValidTargetNodeTypeName = ( (NodeMapping)linkNodeMapping ).targetNodeTypeName;
                        }
                        else
                        {
                            notValidLinkNodeMapping.NotValidTargetNodeTypeName = ( (NodeMapping)linkNodeMapping ).targetNodeTypeName;
                        }

                        if ( !notValidNodeMapping.NotValidLinks.Contains( notValidLinkNodeMapping ) )
                        {
                            notValidNodeMapping.AddNotValidLinkNodeMapping( notValidLinkNodeMapping );
                        }
                        if ( !notValidMappingTemp.NotValidNodeMappingList.Contains( notValidNodeMapping ) )
                        {
                            notValidMappingTemp.AddNotValidNodeMapping( notValidNodeMapping );
                        }
                        isValid = false;
                    }

                    if ( !AreMappersValid( linkMappersEnum, linkNodeMapping, ref notValidLinkNodeMapping ) )
                    {
                        isValid = false;
                        if ( !notValidNodeMapping.NotValidLinks.Contains( notValidLinkNodeMapping ) )
                        {
                            notValidNodeMapping.AddNotValidLinkNodeMapping( notValidLinkNodeMapping );
                        }
                        if ( !notValidMappingTemp.NotValidNodeMappingList.Contains( notValidNodeMapping ) )
                        {
                            notValidMappingTemp.AddNotValidNodeMapping( notValidNodeMapping );
                        }
                    }
                }
            }

            // The report is handed out only on failure, so callers can test it for null instead of
            // the return value.
            if ( isValid )
            {
                notValidMappingTemp = null;
            }
            notValidMapping = notValidMappingTemp;
            return isValid;
        }

        /// <summary>
        /// For each mapping condition, the flag restarts at false and turns true at the first
        /// attribute condition naming an attribute defined on the source node type. It then stays
        /// true, so only the earlier unmatched conditions are recorded. For example, X undefined, Y
        /// defined and Z undefined records X alone and returns true. With no mapping conditions the
        /// result is true; otherwise the last mapping condition decides it.
        /// </summary>
        private bool AreConditionsValid( INodeMapping nodeMapping, ref INotValidNodeMapping notValidNodeMapping )
        {
            bool isConditionsValid = true;
            List<IAttributesCondition> notValidConditionList = new List<IAttributesCondition>();

            foreach ( IMappingCondition nodeMappingCondition in nodeMapping.MappingConditions )
            {
                isConditionsValid = false;
                foreach ( IAttributesCondition attributeConditions in nodeMappingCondition.AttributesConditions )
                {
                    if ( attributeConditions.AttributeName != null &&
                        attributeConditions.AttributeName != string.Empty &&
                        nodeMapping.SourceNodeType != null &&
                        nodeMapping.SourceNodeType.AttributeDefinitions.Contains( attributeConditions.AttributeName ) &&
                        nodeMapping.SourceNodeType.AttributeDefinitions[attributeConditions.AttributeName] != null )
                    {
                        isConditionsValid = true;
                    }

                    if ( !isConditionsValid )
                    {
                        notValidConditionList.Add( attributeConditions );
                        isConditionsValid = false;
                    }
                }
            }

            if ( notValidConditionList.Count > 0 )
            {
                notValidNodeMapping.AddNotValidConditionList( notValidConditionList );
            }
            return isConditionsValid;
        }

        /// <summary>
        /// Starts from the duplicate-target list, then asks the registered strategies about each
        /// mapper in turn. A strategy is used only when CanHanbdle accepts the mapper. The first
        /// strategy that rejects it adds it to the list and ends the search, while an accepting
        /// strategy lets later ones check it too. A non-empty list is stored on the record and
        /// makes the result false, so duplicates alone fail the node mapping.
        /// </summary>
        private bool AreMappersValid( IEnumerator mappersEnumerator, INodeMapping nodeMapping, ref INotValidNodeMapping notValidNodeMapping )
        {

            bool isMapperValid = true;
            List<IMapper> notValidmappersList = new List<IMapper>();
            notValidmappersList = CheckDuplicationMapper( nodeMapping.Mappers, notValidNodeMapping );
            while ( mappersEnumerator.MoveNext() )
            {
                IMapper mapper = (IMapper)mappersEnumerator.Current;

                foreach ( IMapperValidationStrategy mapperStrategy in mappersStrategiesList )
                {
                    if ( mapperStrategy != null && mapperStrategy.CanHanbdle( mapper ) )
                    {
                        if ( !mapperStrategy.IsMapperValid( mapper, nodeMapping ) )
                        {
                            isMapperValid = false;

                            // A mapper already listed as a duplicate is not added twice.
                            if ( notValidmappersList.Contains( mapper ) )
                            {
                                break;
                            }
                            else
                            {
                                notValidmappersList.Add( mapper );
                                break;
                            }
                        }
                    }
                }
            }

            if ( notValidmappersList.Count > 0 )
            {
                isMapperValid = false;
                // This replaces any mapper list the record held before.
                notValidNodeMapping.AddNotValidMapperList( notValidmappersList );
            }

            return isMapperValid;
        }

        /// <summary>
        /// Compares every pair of mappers by resolved target attribute name and returns, in list
        /// order, each mapper that shares its name with another. For example, A and B targeting Qty
        /// and C targeting Price return A and B. Names compare exactly, so Qty and qty differ.
        /// </summary>
        private List<IMapper> CheckDuplicationMapper( IList<IMapper> mappers, INotValidNodeMapping notValidNodeMapping )
        {
            List<IMapper> mappersAddedToNotValidMapperList = new List<IMapper>();

            for ( int i = 0; i < mappers.Count; i++ )
            {
                IMapper mpTemp = mappers[i];

                for ( int mpCounter = 0; mpCounter < mappers.Count; mpCounter++ )
                {
                    if ( i != mpCounter )
                    {
                        IMapper mpInList = mappers[mpCounter];
                        if ( GetMapperTargetAttributeName( mpTemp ).Equals( GetMapperTargetAttributeName( mpInList ) ) && !mappersAddedToNotValidMapperList.Contains( mpTemp ) )
                        {
                            mappersAddedToNotValidMapperList.Add( mpTemp );
                        }
                    }
                }
            }
            return mappersAddedToNotValidMapperList;
        }

        /// <summary>
        /// Prefers the bound target attribute's name. Otherwise it falls back to the target name
        /// stored in the definition of a copy, default-value or sequence mapper, so a name is
        /// available even when TargetAttribute is null. Any other unbound mapper yields an empty
        /// name.
        /// </summary>
        private string GetMapperTargetAttributeName( IMapper mapper )
        {
            string tgtAttrName = string.Empty;

            if ( mapper.TargetAttribute != null )
            {
                tgtAttrName = mapper.TargetAttribute.Name;
            }
            else if ( mapper is ICopyMapper )
            {
                tgtAttrName = ( (CopyMapper)mapper ).MapperDefinition.TargetAttributeName;
            }
            else if ( mapper is IDefaultValueMapper )
            {
                tgtAttrName = ( (DefaultValueMapper)mapper ).MapperDefinition.TargetAttributeName;
            }
            else if ( mapper is ISequenceMapper )
            {
                tgtAttrName = ( (SequenceMapper)mapper ).MapperDefinition.TargetAttributeName;
            }

            return tgtAttrName;
        }
        #endregion Private Methods

        #region Members

        /// <summary>
        /// Strategies kept in registration order; every mapper is tried against them in this order.
        /// </summary>
        private List<IMapperValidationStrategy> mappersStrategiesList; 
        /// <summary>
        /// Working records for the node mapping and the link mapping under check, replaced on each
        /// iteration of IsMappingValid.
        /// </summary>
        private INotValidNodeMapping notValidNodeMapping;
        private INotValidNodeMapping notValidLinkNodeMapping;
        #endregion Members
    }
}
