/*
 * Judges a sequence mapper valid when its sequences exist and contain the mapper's sequence name,
 * and the target node type defines its target attribute name. It runs no separate validator.
 * IsMapperValid casts without checking, so it relies on CanHanbdle having accepted the mapper.
 */
#region Using

using System;

using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Bom.Maps.Interfaces;
using JalvoVan.Std.Data.Interfaces;

#endregion

namespace JalvoVan.Std.Bom.Maps
{
    public class SequenceMapperValidationStrategy : IMapperValidationStrategy
    {
        #region IMapperValidationStrategy Members

        public bool IsMapperValid( IMapper mapper, INodeMapping nodeMapping )
        {
            INodeType targetNodeType = nodeMapping.TargetNodeType;
            ISequences seqs = ( (ISequenceMapper)mapper ).GetSequences();

            // The sequences object must also implement IMapBomSequences, or the cast throws.
            if ( seqs == null || ( (IMapBomSequences)seqs ).SequenceExists( ( (ISequenceMapper)mapper ).SequenceName ) == false )
            {
                return false;
            }
            
            IAttributeDefinition tgtAttr = mapper.TargetAttribute;
            if ( tgtAttr == null || targetNodeType == null )
            {
                return false;
            }

            return targetNodeType.AttributeDefinitions.Contains( tgtAttr.Name );
        }

        public bool CanHanbdle( IMapper mapper )
        {
            return mapper is ISequenceMapper;
        }

        #endregion IMapperValidationStrategy Members
    }
}
