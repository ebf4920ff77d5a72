/*
 * Execution result contract: changed objects, pending file and file-catalog operations with flags
 * saying whether any exist, a lifecycle operations string, and a success flag.
 */
namespace JalvoVan.Std.VC.Common
{
    internal interface IExecutionReport : IReport<IReportItem>
    {
        #region Properties

        IObjectIdentifierCollection ChangedObjects { get; }
        bool FileOperationNeeded { get; }
        bool FileCatalogOperationNeeded { get; }
        IFileInfoCollection FileOperations { get; }
        IFileCatalogOperationCollection FileCatalogOperation { get; }

        string LifecycleFilesOperations { get; set; }
        bool IsOperationSuccessful { get; set; }

        #endregion Properties
    }
}
