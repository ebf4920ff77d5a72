namespace JalvoVan.Std.BelleRio.MetaInfo.Serializable
{
    /// <summary>
    /// Public interface of <see cref="SerializableState"/>
    /// </summary>
    public interface ISerializableState
    {
        /// <summary>
        /// Gets and sets the Id of the state
        /// </summary>
        int Id { get; set; }
        
        /// <summary>
        /// Gets and sets the display name of the state
        /// </summary>
        string DisplayName { get; set; }
    }
}
