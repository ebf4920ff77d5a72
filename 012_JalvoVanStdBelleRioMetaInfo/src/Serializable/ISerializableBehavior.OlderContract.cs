namespace JalvoVan.Std.BelleRio.MetaInfo.Serializable
{
    /// <summary>
    /// Defines the public interface of <see cref="SerializableBehavior"/>
    /// </summary>
    public interface ISerializableBehavior
    {
        /// <summary>
        /// Gets or sets the name of the behavior
        /// </summary>
        string Name { get; set; }
        
        /// <summary>
        /// Gets or sets the Id of the behavior
        /// </summary>
        int Id { get; set; }
    }
}
