using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Actions
{
    /// <summary>
    /// Export tree to r the excel file.
    /// </summary>
    public class ExportTreeToExcelAction : ExportTreeAction
    {
        #region Instance members
        /// <summary>
        /// One exporter is built per action and reused for every export.
        /// </summary>
        private readonly TreeDataExcelExporter treeExcelExporter;
        #endregion

        #region Class members
        private const string ExportToExcelCommand = "stdExportToExcel";
        #endregion

        #region CTORs
        /// <summary>
        /// Initiates a new <see cref="ExportTreeToExcelAction"/> instance.
        /// </summary>
        /// <param name="schemaProvider">The schema provider of the tree structure.</param>
        /// <param name="dataProvider">The data provider of the tree structure.</param>
        /// <param name="exportSettings">The data export settings.</param>
        /// <param name="bomExceptionDisplayer">The exception displayer.</param>
        /// <param name="errorTranslator">The errors translator.</param>
        public ExportTreeToExcelAction(IExportTreeSchemaProvider schemaProvider, IExportTreeDataProvider dataProvider, ITreeDataExporterSettings exportSettings, IBomExceptionDisplayer bomExceptionDisplayer, IBomNlsErrorsTranslator errorTranslator)
            : base(schemaProvider,dataProvider,exportSettings,bomExceptionDisplayer)
        {
            // The translator is handed to the exporter here; the base class never sees it.
            treeExcelExporter = new TreeDataExcelExporter(errorTranslator);
        }
        #endregion
         
        #region Overrides of ExportTreeAction

        /// <summary>
        /// Gets the data exporter for this specific file type.
        /// </summary>
        /// <returns>The data exporter.</returns>
        protected override ITreeDataExporter GetDataExporter()
        {
            // Always the same instance created in the constructor.
            return treeExcelExporter;
        }

        #region Action ID calculation

        /// <summary>
        /// Returns the ID of the command
        /// </summary>
        /// <returns>The action ID.</returns>
        public static string GetActionID()
        {
            return ExportToExcelCommand;
        }

        /// <summary>
        /// Action ID for the excel file type.
        /// </summary>
        public override string ID
        {
            get { return GetActionID(); }
        }
        #endregion

        /// <summary>
        /// Gets the export file name.
        /// </summary>
        /// <returns>The file name.</returns>
        protected override string GetExportFileName()
        {
            // Returns an empty string, not null, so the base Execute always goes on to call
            // Export.
            return string.Empty;
        }
        #endregion
    }
}
