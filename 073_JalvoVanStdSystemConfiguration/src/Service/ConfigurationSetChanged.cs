using System;

namespace JalvoVan.Std.SystemConfiguration.Service
{
    /// <summary>
    /// A representation of an event that is being invoked when the set of configurations chnaged
    /// </summary>
    public delegate void ConfigurationSetChanged(ConfigurationSetChangedEventArgs e);

    /// <summary>
    /// The type of the property
    /// </summary>
    public enum DataType
    {
        /// <summary>
        /// The property is an Integer
        /// </summary>
        Integer,

        /// <summary>
        /// The property is a String
        /// </summary>
        String,

        /// <summary>
        /// The property is a Long
        /// </summary>
        Long,

        /// <summary>
        /// The property is a short
        /// </summary>
        Short,

        /// <summary>
        /// The property is a Double
        /// </summary>
        Double,

        /// <summary>
        /// The property is a boolean
        /// </summary>
        Boolean,

        /// <summary>
        /// The property is a Duration
        /// </summary>
        Duration,

        /// <summary>
        /// The property is a Date
        /// </summary>
        Date
    }
}
