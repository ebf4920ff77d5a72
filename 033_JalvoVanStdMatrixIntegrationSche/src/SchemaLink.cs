using System;
using System.Collections.Generic;

namespace JalvoVan.Std.MatrixIntegration.SchemaMappings
{
    /// <summary>
    /// Represents a SchemaLink
    /// </summary>
    public class SchemaLink : IInternalSchemaLink 
    {
        private String m_smName;
        private String m_mappedName;
        private String m_displayName;
        private String m_fromClass;
        private String m_toClass;
        private ISchemaItemCollection<IInternalSchemaAttribute> m_attributes;
        /// <summary>
        /// A new link counts as uni-directional until this flag is set to false.
        /// </summary>
        private Boolean m_isUniDirectionalLink = true;

        /// <summary>
        /// Constructor
        /// </summary>
        public SchemaLink() 
            : base()
        {
            // Starts with an empty attribute collection. Names, end classes and display name stay
            // null until set.
            m_attributes = new SchemaItemCollection<IInternalSchemaAttribute>();
        }

        /// <summary>
        /// Gets/Sets the mapped name of the link
        /// </summary>
        public String MappedName
        {
            get { return m_mappedName; }
            set { m_mappedName = value; }
        }

        /// <summary>
        /// Gets/Sets the display name of the link
        /// </summary>
        public String DisplayName
        {
            get { return m_displayName; }
            set { m_displayName = value; }
        }

        /// <summary>
        /// Gets/Sets the jalvovan name of the link
        /// </summary>
        public String SmName
        {
            get { return m_smName; }
            set { m_smName = value; }
        }

        /// <summary>
        /// Gets/Sets the from class to link from
        /// </summary>
        public String FromClass
        {
            // FromClass and ToClass hold class names as plain strings. Nothing here checks that
            // they name mapped classes.
            get { return m_fromClass; }
            set { m_fromClass = value; }
        }

        /// <summary>
        /// Gets/Sets if the link is uni-directional or bi-directional
        /// </summary>
        public Boolean IsUniDirectionalLink
        {
            get { return m_isUniDirectionalLink; }
            set { m_isUniDirectionalLink = value; }
        }
    
        /// <summary>
        /// Gets/Sets the to class to link to
        /// </summary>
        public String ToClass
        {
            get { return m_toClass; }
            set { m_toClass = value; }
        }

        /// <summary>
        /// Gets/Sets the attribute collection of the link
        /// </summary>
        public ISchemaItemCollection<IInternalSchemaAttribute> Attributes
        {
            get { return m_attributes; }
            set { m_attributes = value; }
        }

        /// <summary>
        /// Get a list of all the smartteam attribute names in this link object
        /// </summary>
        /// <returns></returns>
        public List<String> GetAllSmAttributeNames()
        {
            // Each call returns a new list. A link has no parent, so only its own attribute names
            // are listed.
            return m_attributes.GetSmItemNames();
        }

        /// <summary>
        /// Gets schema attribute by attribute smartteam name.
        /// </summary>
        /// <param name="SmAttributeName"></param>
        /// <returns>Returns ISchemaAttribute object or null if not found</returns>                       
        public ISchemaAttribute GetAttributeBySmName( string SmAttributeName)
        {            
            // A link has no parent to fall back on, so a name not defined on the link itself gives
            // null.
            return m_attributes.GetSchemaItemBySmName(SmAttributeName);            
        }

        /// <summary>
        /// Gets schema attribute by attribute's mapped name
        /// </summary>
        /// <param name="MappedAttributeName"></param>
        /// <returns>Returns ISchemaAttribute object or null if not found</returns>
        public ISchemaAttribute GetAttributeByMappedName(string MappedAttributeName)
        {           
            return m_attributes.GetSchemaItemByMappedName(MappedAttributeName);                       
        }
            
        /// <summary>
        ///  Gets a list of Sm Basic attributes names
        /// </summary>
        /// <value>List of Sm Basic attributes names</value>
        public List<String> BasicAttributeFields
        {
            get 
            {
                // Returns every attribute name on the link, not a filtered basic subset. Each read
                // builds a new list, so adding to it changes nothing.
                return this.GetAllSmAttributeNames();
            }

        }
        
    }
}
