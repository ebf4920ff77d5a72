using System.Collections.Generic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Foundation.Logger;
using JalvoVan.Std.MatrixIntegration.AdapletSessionManager;

namespace JalvoVan.Std.MatrixIntegration.SchemaMappings
{
    /// <summary>
    /// Contract for building the exposed schema from the database's classes, links and policies.
    /// Create supplies the collections, serializer, mapping reader provider and rules; CreateSchema
    /// must run after Create and before the schema is read or serialized. Classes can be found by
    /// id, by their SM name or by their mapped name, and links also by draw direction, so one link
    /// class can yield two schema links. The lookups by id and the possible-links query take a user
    /// name, while the lookups by name do not.
    /// </summary>
    public interface ISchemaMapper
    {   
        /// <summary>  
        /// the methos creates the instance of the schema inside the SchemaMapper. 
        /// needs to be triggered before the function "CreateSchema()"     
        /// </summary>
        /// <param name="SessionManagerProvider">the provider of the adapted session manager</param>
        /// <param name="classes">claasses collection</param>
        /// <param name="links">links collection</param>
        /// <param name="policies">policies collection</param>
        /// <param name="schemaSerializer">serializer</param>
        /// <param name="SchemaMapperReaderProvider">schema mapper reader provider</param>
        /// <param name="schemaMappingRules">mapping rules</param>
        /// <param name="configurationProvider">configuration provider</param>
        /// <param name="logger">logger</param>
        /// <returns>new schema mapper</returns>
        ISchemaMapper Create(IAdapletSessionManagerProvider SessionManagerProvider
            , ISchemaItemCollection<IInternalSchemaClass> classes
            , ISchemaItemCollection<IInternalSchemaLink> links
            , ISchemaItemCollection<IInternalSchemaPolicy> policies
            , ISchemaSerializer schemaSerializer
            , ISchemaMappingReaderProvider SchemaMapperReaderProvider
            , ISchemaMappingRules schemaMappingRules
            , IConfigurationProvider configurationProvider
            , ILogger logger);
        
        /// <summary>
        /// the method builds the schema inside the SchemaMapper
        /// </summary>
        void CreateSchema();

        /// <summary>
        /// the method reurns the xml schema
        /// </summary>
        /// <returns>xml of schema</returns>
        string GenerateSchemaXML();

        /// <summary>
        /// Return class instance according to class id
        /// </summary>
        /// <param name="UserName">User name</param>
        /// <param name="ClassId">Class id</param>
        /// <returns>Schema wrapper</returns>
        ISchemaClass GetClassById(string UserName, short ClassId);

        /// <summary>
        /// Return class instance according to sm class name
        /// </summary>
        /// <param name="SmClassName">Sm class name</param>
        /// <returns>Schema wrapper</returns>
        ISchemaClass GetClassBySmName(string SmClassName);

        /// <summary>
        /// Return class instance according to mapped class name
        /// </summary>
        /// <param name="MapepdClassName">Mapped class name</param>
        /// <returns>Schema wrapper</returns>
        ISchemaClass GetClassByMappedName(string MapepdClassName);

        /// <summary>
        /// Get all possible link for class instance
        /// </summary>
        /// <param name="UserName">User name</param>
        /// <param name="SmClassName">Sm class name</param>
        /// <returns></returns>
        List<string> GetPossibleLinksForClass(string UserName, string SmClassName);

        /// <summary>
        /// Return link instance according to class id and draw direction
        /// </summary>
        /// <param name="userName">User Name</param>
        /// <param name="classId">Class id</param>
        /// <param name="isReverse">Is reverse link</param>
        /// <returns>Link object</returns>
        ISchemaLink GetLinkClassById(string userName, short classId, bool isReverse);

        /// <summary>
        /// Return link instance according to Sm class name and draw direction
        /// </summary>
        /// <param name="SmLinkClassName">Sm link class name</param>
        /// <param name="IsReverse">reverse</param>
        /// <returns></returns>
        ISchemaLink GetLinkClassBySmName(string SmLinkClassName, bool IsReverse);

        /// <summary>
        /// Return link instance according to maped Sm class name
        /// </summary>
        /// <param name="MappedLinkClassName">Sm mapped class name</param>
        /// <returns>Link object</returns>
        ISchemaLink GetLinkClassByMappedName(string MappedLinkClassName);

        /// <summary>
        /// Get all Sm classes possible to be exposed
        /// </summary>
        /// <returns>Classes SM names</returns>
        List<string> GetAllSmClassNames();

        /// <summary>
        /// Get all links SM class names possible to exposedd
        /// </summary>
        /// <returns>Links class names</returns>
        List<string> GetAllSmLinkClassNames();

        /// <summary>
        /// Return policy instance according to name
        /// </summary>
        /// <param name="policyName">Policy name</param>
        /// <returns>Policy wrapper</returns>
        ISchemaPolicy GetPolicy(string policyName);
      
        /// <summary>
        /// Get All mapped symbolic names
        /// </summary>
        List<string> GetAllMappedClassNames();

        /// <summary>
        /// Get All class mapped display names.
        /// </summary>
        /// <returns>List of string.</returns>
        List<string> GetAllClassDisplayNames();
    }
}
