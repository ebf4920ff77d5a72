/*
 * Holds the fixed strings the schema-mapping code shares: the base class name, name prefixes for
 * types, attributes, policies, states and relationships, the default policy and format names, two
 * lists of basic attribute names, and the configuration set, key and file names used to find the
 * mapping file.
 */
using System;

namespace JalvoVan.Std.MatrixIntegration.SchemaMappings
{
    public class Constants
    {
        public const String SchemaMappingJalvoVanBaseClassName = "JalvoVanTypes";

        public const String SchemaMappingClassPrefix = "type_";

        public const String SchemaMappingAttributePrefix = "attribute_";

        public const String SchemaMappingPolicyPrefix = "policy_";

        public const String SchemaMappingStatePrefix = "state_";

        public const String SchemaMappingLinkPrefix = "relationship_";

        public const String SchemaMappingDefaultPolicyName = "Documents Policy";

        public const String SchemaMappingDefaultPolicyInternalName = "Documents";

        public const String SchemaMappingDuplicatedLinkSuffix = "_Reverse";

        public static readonly String[] MatrixBasicAttributesNames =
    { 
            "revision" ,  
            "state" , 
            "modification_date" ,    
            "creation_date", 
            "locker", 
            "owner"
        };

        /// <summary>
        /// Both arrays hold six entries: lower-case names in the first and upper-case names here.
        /// </summary>
        public static readonly String[] SmBasicAttributesNames =
    { 
            "REVISION" ,  
            "STATE" , 
            "MODIFICATION_DATE" ,    
            "CREATION_DATE",
            "USER_OBJECT_ID", 
            "USER_OBJECT_ID"
        };

        public const String MatrixIntegrationConfigurationSetName = "jalvovan.std.MatrixIntegration.config";

        public const String SchemaMappingFilePath = "schemaMappingFileLocation";

        public const String DefaultFormatName = "generic";

        /// <summary>
        /// Equals "format_" followed by DefaultFormatName, matching the prefix-plus-name pattern of
        /// the other symbolic names.
        /// </summary>
        public const String DefaultFormatSymbolicName = "format_generic";
             
        public const String SchemaMappingFileName = "SchemaMapping.xml";
    }
}
