using System;
using System.Xml.Serialization;

namespace JalvoVan.Std.BelleRio.MetaInfo.Serializable
{
    /// <summary>
    /// An array containing serialized states
    /// </summary>
    [XmlTypeAttribute(TypeName = "States")]
    public class SerializableStates : ISerializableStates
    {
        /// <summary>
        /// Stays null until set, either by the internal constructor or by the XML serializer
        /// through the public setter.
        /// </summary>
        string nodeTypeName;
        /// <summary>
        /// The array is stored as passed, not copied, so later changes by the caller show through
        /// StatesLookup.
        /// </summary>
        SerializableState[] serializableStates;

        /// <summary>
        /// Default constructor
        /// </summary>
        public SerializableStates()
        {}

        /// <summary>
        /// Initializes a new instance of <see cref="SerializableStates"/>
        /// </summary>
        /// <param name="nodeTypeName">Node type name</param>
        /// <param name="serializableStates">Serialized states</param>
        internal SerializableStates(string nodeTypeName, SerializableState[] serializableStates)
        {
            this.nodeTypeName = nodeTypeName;
            this.serializableStates = serializableStates;
        }

        /// <summary>
        /// Gets and sets the node type name
        /// </summary>
        public string NodeTypeName
        {
            get { return this.nodeTypeName; }
            set { this.nodeTypeName = value; }
        }

        /// <summary>
        /// Gets and sets serialized states
        /// </summary>
        public SerializableState[] StatesLookup
        {
            get { return this.serializableStates; }
            set { this.serializableStates = value; }
        }
    }
}
