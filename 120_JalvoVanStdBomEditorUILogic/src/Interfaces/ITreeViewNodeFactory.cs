/*
 * Factory for tree view nodes. It builds a node either from a display node, a path and a related
 * node, or from a display node and a link. It also refreshes an existing node from a data node and
 * exposes its attribute value convertor.
 */
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    /// <summary>
    /// Summary description for ITreeViewNodeFactory.
    /// </summary>
    public interface ITreeViewNodeFactory
    {
        #region Properties
        IBomEditorAttributeValueConvertor BomEditorAttributeValueConvertor
        {
            get;
        }
        #endregion Properties

        #region Methods

        ITreeViewNode CreateTreeViewNode(IDisplayNode displayNode, string path, INode relatedNode);
        ITreeViewNode CreateTreeViewNode(IDisplayNode displayNode, ILink link);
        void RefreshTreeViewNode(INode node, ITreeViewNode treeViewNode);
        #endregion Methods
    }
}
