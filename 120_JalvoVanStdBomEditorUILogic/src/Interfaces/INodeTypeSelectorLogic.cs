/*
 * Node type selector logic that receives an array of node types to offer.
 */
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	public interface INodeTypeSelectorLogic
	{
        #region Methods

        void SetNodeTypes(INodeType[] nodeTypes);
        #endregion Methods 
	}
}
