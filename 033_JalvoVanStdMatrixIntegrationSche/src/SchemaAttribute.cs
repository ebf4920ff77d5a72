using System;

using JalvoVan.Std.MatrixIntegration.SchemaMappings;
namespace JalvoVan.Std.MatrixIntegration.SchemaMappings
{
    /// <summary>
    /// Represents a SchemaAttribute
    /// </summary>
    public class SchemaAttribute : IInternalSchemaAttribute
    {
        /// <summary>
        /// Plain data holder. The setters do no checks, and an empty SmName is only rejected when
        /// the attribute is added to a SchemaItemCollection.
        /// </summary>
        private String m_smName;
        private String m_mappedName;
        private String m_displayName;
        private ExposedAttributeTypeEnum m_type;
        private Boolean m_basic;

        /// <summary>
        /// Constructor
        /// </summary>
        public SchemaAttribute()
            : base()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="SmName">Name of JalvoVan attribute</param>
        /// <param name="MappedName">Mapped name</param>
        /// <param name="DisplayName">Display name</param>
        /// <param name="type">Type of attribute</param>
        /// <param name="BasicAttribute">Is this attribute a basic attribute:
        /// creation user,creation date,modification user,modification date  </param>
        public SchemaAttribute(String SmName, String MappedName,
            String DisplayName, ExposedAttributeTypeEnum type, Boolean BasicAttribute)
            : base()
        {
            // The parameterless constructor leaves the names null, IsBasic false and Type at the
            // enum's default value.
            m_smName = SmName;
            m_mappedName = MappedName;
            m_displayName = DisplayName;
            m_type = type;
            m_basic = BasicAttribute;
        }

        /// <summary>
        /// Mapped name of the attribute
        /// </summary>
        public String MappedName
        {
            // Changing MappedName or SmName after the attribute was added to a collection leaves
            // the collection keyed by the old names, so lookups by the new names miss.
            set { m_mappedName = value; }
            get { return m_mappedName; }
        }

        /// <summary>
        /// Display name of the attribute
        /// </summary>
        public String DisplayName
        {
            set { m_displayName = value; }
            get { return m_displayName; }
        }

        /// <summary>
        /// JalvoVan name of the attribute
        /// </summary>
        public String SmName
        {
            set { m_smName = value; }
            get { return m_smName; }
        }

        /// <summary>
        /// Type of the attribute
        /// </summary>
        public ExposedAttributeTypeEnum Type
        {
            set { m_type = value; }
            get { return m_type; }
        }

        /// <summary>
        /// Specifies whether the attribute is one of the basic attributes
        /// </summary>
        public Boolean IsBasic
        {
            set { m_basic = value; }
            get { return m_basic; }
        }
    }
}
