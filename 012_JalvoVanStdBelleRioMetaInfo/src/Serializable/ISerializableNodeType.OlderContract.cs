namespace JalvoVan.Std.BelleRio.MetaInfo.Serializable
{
    /// <summary>
    /// Defines the public interface of <see cref="SerializableNodeType"/>
    /// </summary>
    public interface ISerializableNodeType
    {
        /// <summary>
        /// Gets or sets the name of the node type
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Gets or sets the display name of the node type
        /// </summary>
        string DisplayName {get; set;}
        
        /// <summary>
        /// Gets or sets the Id of the node type
        /// </summary>
        short Id { get; set;}
        
        /// <summary>
        /// Gets or sets the Id of the parent node type
        /// </summary>
        short ParentId { get; set; }

        /// <summary>
        /// Gets or sets the type of the node type
        /// </summary>
        int Type { get; set; }
 
        /// <summary>
        /// Gets or sets the attribute definitions of the node type
        /// </summary>
        SerializableAttributeDefinition[] AttributeDefinitions { get; set; }

        /// <summary>
        /// Gets or sets the behaviors supported by the node type
        /// </summary>
        SerializableBehavior[] SupportedBehaviors { get; set; }
    }
}
