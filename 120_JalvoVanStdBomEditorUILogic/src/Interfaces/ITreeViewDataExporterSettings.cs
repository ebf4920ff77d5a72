/*
 * Exporter settings that add a read-only flag for displaying the expand level.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	public interface ITreeViewDataExporterSettings : ITreeDataExporterSettings
	{
        #region Properties

        bool DisplayExpandLevel
        {
            get;
        }

        #endregion Properties 
    }
}
