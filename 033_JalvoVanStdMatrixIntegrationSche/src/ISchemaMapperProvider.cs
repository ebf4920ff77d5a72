namespace JalvoVan.Std.MatrixIntegration.SchemaMappings
{
    /// <summary>
    /// Hands out the shared schema mapper. IsSchemaInitialized lets callers check whether the
    /// schema was built before they query it.
    /// </summary>
    public interface ISchemaMapperProvider
    {
        /// <summary>
        /// Create Schema Mapper instance
        /// </summary>
        /// <returns>ISchemaMapper instance</returns>
        ISchemaMapper GetSchemaMapperInstance();

        /// <summary>
        /// Reports whether the mapper's schema has already been created.
        /// </summary>
        bool IsSchemaInitialized();
    }
}
