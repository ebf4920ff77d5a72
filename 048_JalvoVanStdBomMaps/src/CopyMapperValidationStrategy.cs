/*
 * Decides whether a copy mapper is usable within a node mapping. The mapper's own check runs
 * through a CopyMapperValidator, and its result counts only when both node types exist and carry
 * attribute definitions. The source node type must also define the mapper's source attribute name,
 * and the target node type its target attribute name. MappingVerifier calls IsMapperValid only
 * after CanHanbdle has accepted the mapper.
 */
#region Using

using JalvoVan.Std.Bom.Maps.Interfaces;
using JalvoVan.Std.Data.Interfaces;

#endregion

namespace JalvoVan.Std.Bom.Maps
{
    public class CopyMapperValidationStrategy : IMapperValidationStrategy
    {
        #region Members

        private IMapperValidator mapperValidator;

        #endregion Members

        #region C'tor

        public CopyMapperValidationStrategy()
        {
            mapperValidator = new CopyMapperValidator();
 
        }
        #endregion C'tor

        #region IMapperValidationStrategy Members

        public bool IsMapperValid( IMapper mapper, INodeMapping nodeMapping )
        {
            INodeType sourceNodeType = nodeMapping.SourceNodeType;
            INodeType targetNodeType = nodeMapping.TargetNodeType;
            // The cast throws for a mapper that is not an ICopyMapper, so callers must check
            // CanHanbdle first.
            IAttributeDefinition srcAttr = ( (ICopyMapper)mapper ).SourceAttribute;
            IAttributeDefinition tgtAttr = mapper.TargetAttribute;
            // The validator is held in one field and reused across calls, so SetMapper must come
            // before Validate every time.
            mapperValidator.SetMapper( mapper );
            bool IsValid = mapperValidator.Validate();

            if ( sourceNodeType == null || sourceNodeType.AttributeDefinitions == null ||
                    targetNodeType == null || targetNodeType.AttributeDefinitions == null ||
                        srcAttr == null || tgtAttr == null )
            {
                return false;
            }

            if ( sourceNodeType.AttributeDefinitions.Contains( srcAttr.Name ) && 
                        targetNodeType.AttributeDefinitions.Contains( tgtAttr.Name ) )
            {
                return IsValid;
            }
            else
            {
                return false;
            }
        }

        public bool CanHanbdle( IMapper mapper )
        {
            return mapper is ICopyMapper;
        }

        #endregion IMapperValidationStrategy Members
    }
}
