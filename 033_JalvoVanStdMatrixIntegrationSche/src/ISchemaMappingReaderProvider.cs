using System;

namespace JalvoVan.Std.MatrixIntegration.SchemaMappings
{
    /// <summary>
    /// Builds a mapping reader for one mapping file. The file path given here decides which
    /// symbolic names, display names and exposed attributes the schema shows.
    /// </summary>
    public interface ISchemaMappingReaderProvider
    {
        /// <summary>
        /// Create Schema Mapping Reader instance
        /// </summary>
        /// <param name="FilePath">schema mapping file path</param>
        /// <returns>ISchemaMappingReader instance</returns>
        ISchemaMappingReader GetSchemaMappingReader(String FilePath);
    }
}
