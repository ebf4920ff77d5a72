using System.Linq;

namespace JalvoVan.Std.MatrixIntegration.SchemaMappings
{
    /// <summary>
    /// Expose mapping from mapping file
    /// </summary>
    public interface ISchemaMappingReader
    {
        /// <summary>
        /// Return symbolic and display name according to xml input
        /// </summary>
        /// <param name="SmClassName">Sm class name</param>
        /// <param name="MappedSymbolicName">Symbolic name</param>
        /// <param name="MappedDisplayName">Display name</param>
        void GetMappedClassNames(string SmClassName, out string MappedSymbolicName, out string MappedDisplayName);

        /// <summary>
        /// Return mapped attribute name
        /// </summary>
        /// <param name="SmClassName">Sm class name</param>
        /// <param name="SmAttributeName">Sm attribute name</param>
        /// <returns>Mapped attribute name</returns>
        string GetMappedAttributeName(string SmClassName, string SmAttributeName);

        /// <summary>
        /// Return true if need to take all properties!
        /// </summary>
        /// <param name="SmClassName">Sm class name</param>
        /// <param name="ClassInMapping">Class in mapping</param>
        /// <returns>true if need to take all properties</returns>
        bool ExposeAllAttributes(string SmClassName, out bool ClassInMapping);
    }
}
