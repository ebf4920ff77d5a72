/*
 * Names of the configuration set and keys the manager looks up: the JalvoVan database replication
 * id, the super user login and password, and the user mapping file path.
 */
namespace JalvoVan.Std.MatrixIntegration.AdapletSessionManager {
    public class Constants {
        public const string MatrixIntegrationConfigurationSetName = "jalvovan.std.MatrixIntegration.config";
        public const string ReplicationIdKeyName = "jalvoVanDatabaseReplicationId";
        public const string SuperUserLoginKeyName = "AdapletUserLogin";
        public const string SuperUserPasswordKeyName = "AdapletUserPassword";
        public const string UserMappingFilePath = "UserMappingFileLocation";
        public const string UserMappingFileName = "UserMapping.xml";
    }
}
