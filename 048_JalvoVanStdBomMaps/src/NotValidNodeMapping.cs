/*
 * Holds the verification report for one node mapping. It records the node mapping itself, the
 * names of node types that could not be resolved, the mappers and attribute conditions found
 * invalid, and records for failing link mappings. MappingVerifier fills it and nests link records
 * under the parent's record.
 */
#region Using

using System.Collections.Generic;

using JalvoVan.Std.Bom.Maps.Interfaces;
using JalvoVan.Std.Data.Interfaces;

#endregion

namespace JalvoVan.Std.Bom.Maps
{
    public class NotValidNodeMapping : INotValidNodeMapping
    {
        #region C'tor

        public NotValidNodeMapping( INodeMapping nodeMapping )
        {
            this.nodeMapping = nodeMapping;
        }

        #endregion C'tor

        #region Members

        private INodeMapping nodeMapping;
        /// <summary>
        /// Null until AddNotValidMapperList is called, so callers must test for null.
        /// </summary>
        private List<IMapper> notValidMappers;
        /// <summary>
        /// Null until AddNotValidConditionList is called.
        /// </summary>
        private List<IAttributesCondition> notValidConditions;
        private List<INotValidNodeMapping> notValidLinks = new List<INotValidNodeMapping>();
        /// <summary>
        /// Stays empty unless MappingVerifier finds the corresponding node type null and copies its
        /// name here.
        /// </summary>
        private string targetNodeTypeName = string.Empty;
        private string sourceNodeTypeName = string.Empty;

        #endregion Members

        #region Properties

        public List<IMapper> NotValidMappers
        {
            get
            {
                return notValidMappers;
            }
        }

        public INodeMapping NodeMapping
        {
            get
            {
                return nodeMapping;
            }
        }

        public string NotValidSourceNodeTypeName
        {
            get
            {
                return sourceNodeTypeName;
            }
            set
            {
                sourceNodeTypeName = value;
            }
        }

        public string NotValidTargetNodeTypeName
        {
            get
            {
                return targetNodeTypeName;
            }
            set
            {
                targetNodeTypeName = value;
            }
        }

        /// <summary>
        /// This is an explicit interface implementation, so the link list is reached only through
        /// an INotValidNodeMapping reference.
        /// </summary>
        List<INotValidNodeMapping> INotValidNodeMapping.NotValidLinks
        {
            get
            {
                return notValidLinks;
            }
        }

        public List<IAttributesCondition> NotValidConditions
        {
            get
            {
                return notValidConditions;
            }
        }
        #endregion Properties

        #region Interface Methods

        public void AddNotValidMapperList( List<IMapper> notValidMappers )
        {
            // Replaces rather than appends: a second call discards the first list, and the record
            // keeps the caller's list object.
            this.notValidMappers = notValidMappers;
        }

        public void AddNotValidLinkNodeMapping( INotValidNodeMapping linkNodeMapping )
        {
            notValidLinks.Add( linkNodeMapping );
        }

        public void AddNotValidConditionList( List<IAttributesCondition> notValidConditionList )
        {
            notValidConditions = notValidConditionList;
        }

        #endregion Interface Methods
    }
}
