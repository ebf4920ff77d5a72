/*
 * Decides whether a default-value mapper is usable within a node mapping. It combines a
 * DefaultValueMapperValidator check, built with the supplied lookup factory, with a test that the
 * target node type defines the mapper's target attribute name. Unlike the copy strategy, the
 * source node type plays no part.
 */
#region Using

using JalvoVan.Std.Bom.Maps.Interfaces;
using JalvoVan.Std.Data.Interfaces;

#endregion

namespace JalvoVan.Std.Bom.Maps
{
    public class DefaultValueMapperValidationStrategy : IMapperValidationStrategy
    {
        #region Members

        private ILookupFactory lookUpFactory;
        private IMapperValidator mapperValidator;

        #endregion Members

        #region C'tor

        public DefaultValueMapperValidationStrategy( ILookupFactory lookupFactory )
        {
            lookUpFactory = lookupFactory;
            mapperValidator = new DefaultValueMapperValidator( lookUpFactory );
        }

        #endregion C'tor

        #region IMapperValidationStrategy Members

        public bool IsMapperValid( IMapper mapper, INodeMapping nodeMapping )
        {
            INodeType targetNodeType = nodeMapping.TargetNodeType;
            IAttributeDefinition tgtAttr = mapper.TargetAttribute;

            // SetMapper must precede Validate because one validator instance serves every call.
            mapperValidator.SetMapper( mapper );
            bool IsValid = mapperValidator.Validate();
 
            if ( targetNodeType == null || targetNodeType.AttributeDefinitions == null ||
                        tgtAttr == null )
            {
                return false;
            }

            // A validator pass counts only when this name check also succeeds; a missing node
            // type, definition set or target attribute has already returned false above.
            if ( targetNodeType.AttributeDefinitions.Contains( tgtAttr.Name ) )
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
            return mapper is IDefaultValueMapper;
        }

        #endregion IMapperValidationStrategy Members
    }
}
