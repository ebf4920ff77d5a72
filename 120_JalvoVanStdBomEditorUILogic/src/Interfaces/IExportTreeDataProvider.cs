/*
 * Supplies export tree data: a root node, the links under a parent node down to a given recursion
 * level, and a cache reset.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	public interface IExportTreeDataProvider
	{
        #region Properties

        IExportTreeNode RootNode
        {
            get;
        }

        #endregion Properties 

        #region Methods

        IExportTreeLink[] GetLinks(IExportTreeNode parentNode, int recursiveLevel);

        void ClearCache();
         
        #endregion Methods
    }
}
