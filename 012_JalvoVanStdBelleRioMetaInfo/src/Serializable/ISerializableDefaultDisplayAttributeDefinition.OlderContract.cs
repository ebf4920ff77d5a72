namespace JalvoVan.Std.BelleRio.MetaInfo.Serializable
{
    /// <summary>
    /// Defines the public interface of <see cref="SerializableDefaultDisplayAttributeDefinition"/>
    /// </summary>
    public interface ISerializableDefaultDisplayAttributeDefinition
    {
        /// <summary>
        /// Gets or sets the name of the attribute
        /// </summary>
        string Name { get; set; }
    }
}
