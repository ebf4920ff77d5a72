namespace JalvoVan.Std.BelleRio.MetaInfo.Serializable
{
    /// <summary>
    /// Public interface of <see cref="SerializableStates"/>
    /// </summary>
    public interface ISerializableStates
    {
        /// <summary>
        /// Gets and sets the node type name
        /// </summary>
        string NodeTypeName { get; set; }
        
        /// <summary>
        /// Gets and sets the serialized states
        /// </summary>
        SerializableState[] StatesLookup { get; set; }
    }
}
