namespace JalvoVan.Std.BelleRio.MetaInfo.Serializable
{
    /// <summary>
    /// Defines the public interface of <see cref="Serializer"/>
    /// </summary>
    public interface ISerializer
    {
        /// <summary>
        /// Serializes meta information
        /// </summary>
        /// <param name="metaInfo">Meta information to serialize</param>
        /// <returns>Serialized meta information. null when fail</returns>
        ISerializableMetaInfo Serialize(IMetaInfo metaInfo);
    }
}
