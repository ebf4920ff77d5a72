using System.Collections.Generic;

namespace JalvoVan.Std.Sequence.Service.Common.Cache
{
    /// <summary>
    /// The class is used because KeyValuePair is not serializable to XML using .NET serializer.
    /// </summary>
    public class SerializableKeyValuePair
    {
        #region members
        /// <summary>
        /// Public fields are needed because XmlSerializer only writes public members.
        /// </summary>
        public string Key;
        public string Value; 
        #endregion

        #region constructors
        /// <summary>
        /// Parameterless ctor is required by serializer.
        /// </summary>
        public SerializableKeyValuePair()
        {
        }

        /// <summary>
        /// Copies one dictionary entry for serialization.
        /// </summary>
        public SerializableKeyValuePair(KeyValuePair<string, string> pair)
        {
            this.Key = pair.Key;
            this.Value = pair.Value;
        } 
        #endregion
    }
}
