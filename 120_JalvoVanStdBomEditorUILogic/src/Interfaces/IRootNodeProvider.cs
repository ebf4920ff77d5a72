/*
 * Supplies a root both as a data node and as its tree view node.
 */
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	public interface IRootNodeProvider
	{
	    #region Methods

        INode GetINode();
        ITreeViewNode GetTreeViewNode();
        #endregion Methods
    }
}
