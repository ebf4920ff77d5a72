/*
 * Gathers the outcome of an execution: changed objects, file operations, file-catalog operations,
 * a lifecycle operations string and a success flag. The three collections are created on the first
 * read of their properties. The two Needed flags read the fields directly, so asking whether work
 * is pending never creates an empty collection.
 */
namespace JalvoVan.Std.VC.Common
{
    internal class ExecutionReport : Report<IReportItem>, IExecutionReport
    {
        #region Fields

        private IObjectIdentifierCollection m_changedObjects;
        private IFileInfoCollection m_fileOperations;
        private string m_lifecycleFilesOperations;
        private IFileCatalogOperationCollection m_fileCatalogOperation;
        private bool m_isOperationSuccessful;

        #endregion Fields

        #region Ctor

        public ExecutionReport()
        {
            // Starting from empty rather than null keeps LifecycleFilesOperations non-null until a
            // caller sets it.
            m_lifecycleFilesOperations = string.Empty;
        }

        #endregion Ctor

        #region IExecutionReport Members

        public IObjectIdentifierCollection ChangedObjects
        {
            get
            {
                if (m_changedObjects == null)
                {
                    m_changedObjects = new ObjectIdentifierCollection();
                }
                return m_changedObjects;
            }
        }

        public IFileInfoCollection FileOperations
        {
            get
            {
                if (m_fileOperations == null)
                {
                    m_fileOperations = new FileInfoCollection();
                }
                return m_fileOperations;
            }
        }

        public IFileCatalogOperationCollection FileCatalogOperation
        {
            get
            {
                if (m_fileCatalogOperation == null)
                {
                    m_fileCatalogOperation = new FileCatalogOperationCollection();
                }
                return m_fileCatalogOperation;
            }
        }

        public bool FileOperationNeeded
        {
            // Because && binds tighter than ||, this is true when the file operations list holds
            // at least one entry or the lifecycle string is non-empty; for example, no file
            // operations and a lifecycle string set to any text gives true.
            get { return m_fileOperations != null && m_fileOperations.Count > 0 || !string.IsNullOrEmpty(LifecycleFilesOperations); }
        }

        public bool FileCatalogOperationNeeded
        {
            get { return m_fileCatalogOperation != null && m_fileCatalogOperation.Count > 0; }
        }

        public string LifecycleFilesOperations
        {
            get { return m_lifecycleFilesOperations; }
            set { m_lifecycleFilesOperations = value; }
        }

        public bool IsOperationSuccessful
        {
            get { return m_isOperationSuccessful; }
            set { m_isOperationSuccessful = value; }
        }

        #endregion IExecutionReport Members
    }
}
