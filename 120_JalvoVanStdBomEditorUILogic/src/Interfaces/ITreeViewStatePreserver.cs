/*
 * RestoreState takes no argument, so the preserver keeps whatever SaveState captured from the tree
 * list.
 */
using JalvoVan.Std.Bom.UI.Logic.Interfaces;


namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	public interface ITreeViewStatePreserver
	{
        #region Methods

        void SaveState(IBomTreeList treeList);
        void RestoreState();
        #endregion Methods
    }
}
