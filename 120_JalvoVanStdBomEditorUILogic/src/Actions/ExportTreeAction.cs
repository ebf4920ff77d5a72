using System;
using System.IO;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Exceptions;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Actions
{
    /// <summary>
    /// Export tree to r the given file type.
    /// </summary>
    public abstract class ExportTreeAction : IAction
    {
        #region Instance members
        private readonly IExportTreeSchemaProvider schemaProvider;
        private readonly IExportTreeDataProvider dataProvider;
        private readonly ITreeDataExporterSettings exportSettings;
        private readonly IBomExceptionDisplayer bomExceptionDisplayer;
        #endregion

        #region CTORs
        /// <summary>
        /// Initiates a new <see cref="ExportTreeAction"/> instance.
        /// </summary>
        /// <param name="schemaProvider">The schema provider of the tree structure.</param>
        /// <param name="dataProvider">The data provider of the tree structure.</param>
        /// <param name="exportSettings">The data export settings.</param>
        /// <param name="bomExceptionDisplayer">The exception displayer.</param>
        public ExportTreeAction(IExportTreeSchemaProvider schemaProvider, IExportTreeDataProvider dataProvider, ITreeDataExporterSettings exportSettings, IBomExceptionDisplayer bomExceptionDisplayer)
        {
            this.schemaProvider = schemaProvider; 
            this.dataProvider = dataProvider;
            this.exportSettings = exportSettings;
            this.bomExceptionDisplayer = bomExceptionDisplayer;
        }
        #endregion

        #region Abstract members
        /// <summary>
        /// Gets the data exporter for this specific file type.
        /// </summary>
        /// <returns>The data exporter.</returns>
        protected abstract ITreeDataExporter GetDataExporter();
        /// <summary>
        /// Action ID for the file type.
        /// </summary>
        public abstract string ID { get; }
        #endregion

        #region Protected methods
        /// <summary>
        /// Gets the export file name.
        /// </summary>
        /// <returns>The file name.</returns>
        protected abstract String GetExportFileName();
        #endregion
         
        #region Implementation of IAction

        /// <summary>
        /// Executes the operation of the action.
        /// </summary>
        public void Execute()
        {
            try
            {
                // Obtained before the cache is cleared, so a failure here skips that step.
                ITreeDataExporter dataExporter = GetDataExporter();

                // Cleared first so the export reads fresh tree data rather than values from an
                // earlier run.
                dataProvider.ClearCache();
                string fileName = GetExportFileName();

                // A null name skips the export without any message.
                if (fileName != null)
                {
                    dataExporter.Export(schemaProvider, dataProvider, exportSettings, fileName);
                }
            }

            catch (TreeViewDataExportException ex)
            {
                bomExceptionDisplayer.Display(ex);
            }
            catch (ExcelResourceNotFoundException ex)
            {
                bomExceptionDisplayer.Display(ex);
            }
            catch (FileNotFoundException ex)
            {
                // Only a missing Excel interop assembly is reported; any other missing file is
                // swallowed without notice.
                if (ex.FileName.StartsWith("Microsoft.Office.Interop.Excel"))
                {
                    // Replaced with a product message so the user sees a clear cause instead of
                    // the assembly load error.
                    bomExceptionDisplayer.Display(new ExcelResourceNotFoundException(BomMessage.ExcelResourceNotFoundExceptionExportMessage));
                }
            }
            // Runs after the handled cases; an exception not caught above skips this clear.
            dataProvider.ClearCache();
        }

        /// <summary>
        /// Checks whether the action should be allowed.
        /// </summary>
        /// <returns>True if allowed.</returns>
        public bool AllowOperation()
        { 
            // Export does not depend on selection, so it is always offered.
            return true;
        }
        #endregion
    }
}
