using System;

namespace JalvoVan.Std.BelleRio.MetaInfo.Serializable
{
    /// <summary>
    /// Defines the public inteface of <see cref="SerializableMetaInfo"/>
    /// </summary>
    public interface ISerializableMetaInfo
    {
        /// <summary>
        /// Gets or sets the NodeTypes
        /// </summary>
        SerializableNodeType[] NodeTypes { get; set; }
    }
}
