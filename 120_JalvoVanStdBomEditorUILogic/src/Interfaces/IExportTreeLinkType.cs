/*
 * Export link type that inherits a name and attribute definitions from the node type contract and
 * adds collections of parent and child node types.
 */
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	public interface IExportTreeLinkType : IExportTreeNodeType
	{
        #region Properties

        IExportTreeNodeTypesCollection ParentNodeTypes
        {
            get;
        }

        IExportTreeNodeTypesCollection ChildNodeTypes
        {
            get;
        }
        #endregion Properties 
    }
}
