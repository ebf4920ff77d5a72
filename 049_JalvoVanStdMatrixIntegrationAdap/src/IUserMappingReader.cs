namespace JalvoVan.Std.MatrixIntegration.AdapletSessionManager
{
    /// <summary>
    /// Two-way lookup between JalvoVan and Matrix user names.
    /// </summary>
    public interface IUserMappingReader
    {
        string GetMappedUserName(string SmUserName);
        string GetSmUserName(string MappedUserName);
        string FilePath { get; set; }
        string FullFilePath { get; }
    }

    public interface IUserMappingReaderProvider
    {
        /// <summary>
        /// Gets a reader for the mapping file in the given directory.
        /// </summary>
        IUserMappingReader GetUserMappingReader(string filePath);
    }
}
