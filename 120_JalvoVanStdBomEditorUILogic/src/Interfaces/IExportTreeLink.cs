/*
 * Read-only link in the export tree that connects a parent node to a child node and carries its
 * own link type and attribute collection.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	public interface IExportTreeLink
	{
        #region Properties

        IExportTreeLinkType LinkType
        {
            get;
        }

        IExportAttributesCollection Attributes
        {
            get;
        }

        IExportTreeNode ParentNode 
        {
            get;
        }

        IExportTreeNode ChildNode
        {
            get;
        }

        #endregion Properties

    }
}
