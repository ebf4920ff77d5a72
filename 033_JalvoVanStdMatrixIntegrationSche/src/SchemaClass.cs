using System;
using System.Collections.Generic;


namespace JalvoVan.Std.MatrixIntegration.SchemaMappings
{
    /// <summary>
    /// Class mapping with an optional parent. Lookups by SmName and MappedName fall back along the
    /// parent chain, but lookup by display name does not.
    /// </summary>
    public class SchemaClass : IInternalSchemaClass
    {
        private String m_smName;
        private String m_mappedName;
        private String m_displayName;
        private IInternalSchemaClass m_parentClass;
        private String m_policyName;
        private ISchemaItemCollection<IInternalSchemaAttribute> m_attributes;
        private List<String> m_nameAttributeFields;
        private List<String> m_BasicAttributeFields;



        /// <summary>
        /// Starts with empty attribute and field collections, no parent, and null names and policy.
        /// </summary>
        public SchemaClass()
        {
            m_attributes = new SchemaItemCollection<IInternalSchemaAttribute>();
            m_nameAttributeFields = new List<string>();
            m_BasicAttributeFields = new List<string>();
        }

        /// <summary>
        /// Gets/Sets the mapped name of the class
        /// </summary>
        public String MappedName
        {
            get { return m_mappedName; }
            set { m_mappedName = value; }
        }

        /// <summary>
        /// Gets/Sets the display name of the class
        /// </summary>
        public String DisplayName
        {
            get { return m_displayName; }
            set { m_displayName = value; }
        }

        /// <summary>
        /// Gets/Sets the jalvovan name of the class
        /// </summary>
        public String SmName
        {
            get { return m_smName; }
            set { m_smName = value; }
        }

        /// <summary>
        /// Gets/Sets the parent class of the class
        /// </summary>
        public IInternalSchemaClass ParentClass
        {
            get { return m_parentClass; }
            // The parent chain must not loop. A class that is its own ancestor makes the
            // parent-walking lookups recurse until the stack overflows.
            set { m_parentClass = value; }
        }

        /// <summary>
        /// Gets/Sets the policy name of the class
        /// </summary>
        public String Policy
        {
            get { return m_policyName; }
            set { m_policyName = value; }
        }

        /// <summary>
        /// Gets schema attribute by attribute smartteam name
        /// </summary>
        /// <param name="SmAttributeName"></param>
        /// <returns>Returns the desired ISchemaAttribute object or null if not found</returns>
        public ISchemaAttribute GetAttributeBySmName(string SmAttributeName)
        {
            // An attribute on this class hides a parent attribute with the same name. Null comes
            // back only when no class in the chain has it.
            ISchemaAttribute retVal = m_attributes.GetSchemaItemBySmName(SmAttributeName);

            if ((retVal == null) && (m_parentClass != null))
            {
                retVal = m_parentClass.GetAttributeBySmName(SmAttributeName);
            }

            return retVal;
        }

        /// <summary>
        /// Gets schema attribute by attribute's mapped name 
        /// </summary>
        /// <param name="MappedAttributeName"></param>
        /// <returns>Returns ISchemaAttribute object or null if not found</returns>
        public ISchemaAttribute GetAttributeByMappedName(string MappedAttributeName)
        {
            // Same fallback as GetAttributeBySmName, but keyed by mapped name, so an own mapped
            // name hides the parent's.
            ISchemaAttribute retVal = m_attributes.GetSchemaItemByMappedName(MappedAttributeName);
          
            if ((retVal == null) && (m_parentClass != null))
            {
                retVal = m_parentClass.GetAttributeByMappedName(MappedAttributeName);
            }

            return retVal;
        }

        /// <summary>
        /// Gets ISchemamAttribute object by attribute display name 
        /// </summary>
        /// <param name="AttributeDisplayName"></param>
        ///<returns> Returns the schema attribute based on the desired attribute display name -
        /// or null if not found</returns>
        public ISchemaAttribute GetAttributeByDisplayName(string AttributeDisplayName)
        {
            // Searches only this class's own attributes. If several share a display name, which
            // one is returned is not fixed, because dictionary order is not defined.
            List<IInternalSchemaAttribute> classAttributes = this.Attributes.GetAllSchemaItems();

            foreach (IInternalSchemaAttribute curSchemaItem in classAttributes)
            {
                if (curSchemaItem.DisplayName == AttributeDisplayName)
                {
                    return curSchemaItem;
                }
            }

            return null;

        }

        /// <summary>
        /// Get a list of all the smartteam attribute names in this class object
        /// </summary>
        /// <param name="inherit">If true will get inheritable attribute</param>
        /// <returns></returns>
        public List<String> GetAllSmAttributeNames(Boolean inherit)
        {
            // GetSmItemNames returns a new list, so AddRange does not touch the collection. Names
            // are not de-duplicated: own {a,b} with parent {b,c} gives a,b,b,c.
            List<String> retVal = m_attributes.GetSmItemNames();

            // With inherit false, only this class's own names are returned, even when a parent is
            // set.
            if (inherit && m_parentClass != null)
            {
                retVal.AddRange(m_parentClass.GetAllSmAttributeNames(true));
            }
            
            return retVal;            
        }     

        /// <summary>
        /// Gets/Sets the attribute collection of the class
        /// </summary>
        public ISchemaItemCollection<IInternalSchemaAttribute> Attributes
        {
            get { return m_attributes; }
            // Replacing the collection drops every attribute added before, and a null value makes
            // the attribute lookups throw.
            set { m_attributes = value; }
        }

        /// <summary>
        /// Gets/Sets the name attribute collection of the class
        /// </summary>
        public List<string> NameAttributeFields
        {
            get 
            {
                return m_nameAttributeFields;
            }
            set 
            { 
                m_nameAttributeFields = value; 
            }
        }

        /// <summary>
        /// Starts empty. This class never fills it itself.
        /// </summary>
        public List<string> BasicAttributeFields
        {
            get
            {
                return m_BasicAttributeFields;
            }
            set
            {
                m_BasicAttributeFields = value;
            }
        }
    }
}
