using System;

namespace JalvoVan.Std.MatrixIntegration.SchemaMappings
{
    /// <summary>
    /// Represent the provider for the SchemaMappingReader
    /// </summary>
    internal class SchemaMappingReaderProvider : ISchemaMappingReaderProvider       
    {
        /// <summary>
        /// Returns an instance of ISchemaMappingReader to the caller
        /// </summary>
        /// <param name="FilePath">Represent the path to the SchemaMapping xml file </param>
        public ISchemaMappingReader GetSchemaMappingReader(String FilePath)
        {
            // Builds a new reader on every call. The path is passed on without checks.
            return new SchemaMappingReader(FilePath);
        }
    }
}
