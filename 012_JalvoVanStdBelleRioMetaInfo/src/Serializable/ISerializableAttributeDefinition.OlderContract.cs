using System;

namespace JalvoVan.Std.BelleRio.MetaInfo.Serializable
{
    /// <summary>
    /// Defines the public interface of <see cref="SerializableAttributeDefinition"/>
    /// </summary>
    public interface ISerializableAttributeDefinition
    {
        /// <summary>
        /// Gets or sets the name of the attribute
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Gets or sets the display name of the attribute
        /// </summary>
        string DisplayName { get; set;}
        
        /// <summary>
        /// Gets or sets a value indicating whether the attribute is read-only
        /// </summary>
        bool IsReadOnly { get; set;}
        
        /// <summary>
        /// Gets or sets a value indicating whether the attribute is mandatory
        /// </summary>
        bool IsMandatory { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether the attribute is primary key
        /// </summary>
        bool IsPrimaryKey { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the attribute should be displayed by default
        /// </summary>
        bool IsDisplay { get; set; }

        /// <summary>
        /// Gets or sets the type of the attribute
        /// </summary>
        int Type { get; set; }
        
        /// <summary>
        /// Gets or sets the referenced node type Id.
        /// </summary>
        short ReferencedNodeTypeId { get; set; }
    }
}
