using System;

namespace JalvoVan.Std.MatrixIntegration.SchemaMappings
{
    /// <summary>
    /// Stateless. Every call returns SchemaMapper.Instance, so all callers share one mapper.
    /// </summary>
    public class SchemaMapperProvider : ISchemaMapperProvider

    {
        /// <summary>
        /// Get a Schema mapper singleton instance
        /// </summary>
        /// <returns>Returns a singleton instance of SchemaMapper</returns>
        public ISchemaMapper GetSchemaMapperInstance()
        {
            return SchemaMapper.Instance;
        }

        /// <summary>
        /// Returns true if the SchemapMapper has been initialize
        /// </summary>
        /// <returns></returns>
        public Boolean IsSchemaInitialized()
        {
            // Only reports SchemaMapper's own state. This provider never initializes it.
            return SchemaMapper.IsInitialized();
        }
    }
}
