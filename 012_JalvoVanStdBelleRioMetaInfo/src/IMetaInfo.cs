namespace JalvoVan.Std.BelleRio.MetaInfo
{
    using Serializable;

    /// <summary>
    /// Holds all the information needed to be sent to the client
    /// </summary>
    public interface IMetaInfo
    {
        /// <summary>
        /// Gets a list of NodeTypes
        /// </summary>
        INodeTypeCollection NodeTypes { get; }

        /// <summary>
        /// Serializes meta info
        /// </summary>
        /// <returns>A serialized meta info object or null on fail</returns>
        ISerializableMetaInfo Serialize();
    }
}
