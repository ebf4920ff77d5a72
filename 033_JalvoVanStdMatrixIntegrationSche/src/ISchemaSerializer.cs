using System.Collections.Generic;

namespace JalvoVan.Std.MatrixIntegration.SchemaMappings
{
    /// <summary>
    /// Write schema elements to XML
    /// </summary>
    public interface ISchemaSerializer
    {
        /// <summary>
        /// Add schema class
        /// </summary>
        /// <param name="Class">Class wrapper</param>
        void AddSchemaClass(IInternalSchemaClass Class);

        /// <summary>
        /// Add schema link
        /// </summary>
        /// <param name="Link">Link wrapper</param>
        void AddSchemaLink(IInternalSchemaLink Link);
        
        /// <summary>
        /// Add schema policies
        /// </summary>
        /// <param name="Policies">policies wrapper</param>
        void AddSchemaPolicies(List<IInternalSchemaPolicy> Policies);
        
        /// <summary>
        /// Generate xml
        /// </summary>
        /// <returns>XML string</returns>
        string GenerateXml();
    }
}
