/*
 * Creates a mapping reader for each path, and the manager passes an empty path when none is
 * configured.
 */
namespace JalvoVan.Std.MatrixIntegration.AdapletSessionManager {
    class UserMappingReaderProvider : IUserMappingReaderProvider {
        public IUserMappingReader GetUserMappingReader(string filePath) {
            return new UserMappingReader(filePath);
        }
    }
}
