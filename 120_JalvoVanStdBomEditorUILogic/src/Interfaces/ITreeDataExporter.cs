/*
 * Exports a tree to a named file, taking its schema, its data and the exporter settings as
 * separate arguments.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	public interface ITreeDataExporter
	{
        #region Methods

        void Export(IExportTreeSchemaProvider schemaProvider, IExportTreeDataProvider dataProvider,
                                                                    ITreeDataExporterSettings settings, string fileName);

        #endregion Methods 
	}
}
