/*
 * Supplies the XML-specific parts of a tree export to ExportTreeAction, which receives the schema
 * provider, data provider, settings and exception displayer unchanged. The base asks
 * GetDataExporter for one TreeDataXmlExporter and GetExportFileName for a target path chosen in a
 * save dialog.
 */
using System.Windows.Forms;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Actions
{
    public class ExportTreeToXmlAction : ExportTreeAction
    {
        private const string ExportToXmlCommand = "stdExportBomViewToXml";
        private readonly TreeDataXmlExporter treeXmlExporter;

        public ExportTreeToXmlAction(IExportTreeSchemaProvider schemaProvider, IExportTreeDataProvider dataProvider
            , ITreeDataExporterSettings exportSettings, IBomExceptionDisplayer bomExceptionDisplayer) : base(schemaProvider, dataProvider, exportSettings, bomExceptionDisplayer)
        {
            // One exporter is created per action and returned by every GetDataExporter call.
            this.treeXmlExporter = new TreeDataXmlExporter();
        }

        protected override ITreeDataExporter GetDataExporter()
        {
            return treeXmlExporter;
        }

        /// <summary>
        /// Static so the command identifier can be read without an instance; ID returns the same
        /// string.
        /// </summary>
        public static string GetActionID()
        {
            return ExportToXmlCommand;
        }
        public override string ID
        {
            get { return GetActionID(); }
        }

        protected override string GetExportFileName()
        {
            SaveFileDialog fileNameDialog = new SaveFileDialog();
            fileNameDialog.DefaultExt = "xml";
            fileNameDialog.AddExtension = true;
            // The target folder must exist, but the file need not; choosing an existing file asks
            // for overwrite confirmation.
            fileNameDialog.CheckPathExists = true;
            fileNameDialog.CheckFileExists = false;
            fileNameDialog.OverwritePrompt = true;
            fileNameDialog.Filter = "Xml File (*.xml)|*.xml";
            fileNameDialog.FilterIndex = 0;
            // Any result other than OK, such as Cancel, yields null instead of a path.
            if (fileNameDialog.ShowDialog() == DialogResult.OK)
                return fileNameDialog.FileName;
            else
                return null;
        }
    }
}
