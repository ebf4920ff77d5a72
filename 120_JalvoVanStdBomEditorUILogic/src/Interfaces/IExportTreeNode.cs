/*
 * Node in the export tree, identified by a string, that carries its node type and an attribute
 * collection.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	public interface IExportTreeNode
	{
        #region Properties

        string Identifier
        {
            get;
        }

        IExportTreeNodeType NodeType
        {
            get;
        }

        IExportAttributesCollection Attributes
        {
            get;
        }

        #endregion Properties
    }
}
