using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.MatrixIntegration.Files
{
    /// <summary>
    /// This Adaplet deals with file store vaults integration
    /// </summary>
    public interface IFileAdaplet
    {
        /// <summary>
        /// This function retrieves a file object orginized with its StoreName,relative path and StoreID by the File Adaplet
        /// </summary>
        /// <param name="classId">The class Id</param>
        /// <param name="session">An active SmSession object (usually created by the Adapter)</param>
        /// <param name="objectId">The object id</param>
        /// <returns>The file object orginized with its StoreName, relative path and StoreID</returns>
        ISmObject GetFileObject(ISmSession session, short classId, int objectId);

        /// <summary>
        /// This function copies a file from MatrixOne to the given destination folder.
        /// </summary>
        /// <param name="session">The sm session</param>
        /// <param name="fileObject">The file Object</param>
        /// <param name="fileName">The file name</param>
        /// <param name="destinationFolder">The destination name</param>
        void RetrieveFile(ISmSession session, ISmObject fileObject, string fileName, string destinationFolder);

        /// <summary>
        /// Returns the External Store name defined for the MatrixOne External store (configured in the System Configuration)
        /// Note if the store key is not defined in the system configuration, an empty string is returned
        /// </summary>
        /// <returns>the Name of the MatrixOne External Store on which this instance of this initialzes</returns>
        string GetStoreName();

    }
}
