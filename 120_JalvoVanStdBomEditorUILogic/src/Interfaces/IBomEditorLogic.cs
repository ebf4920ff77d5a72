namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    using global::JalvoVan.Std.Data.Interfaces;


    /// <summary>
    /// Describes a BOM Editor's Logic sub-system.
    /// </summary>
    public interface IBomEditorLogic
    {

        /// <summary>
        /// Initializes the logic sub-system with a root node and node link types.
        /// </summary>
        void Initialize(INode rootNode, IBaseLinkNodeType hierarchicalLinkNodeType, IBaseLinkNodeType specificationLinkNodeType);


        /// <summary>
        /// Detaches the bom editor tree representation from the nodes tree and reattaches it.
        /// </summary>
        void RefreshTree();

        /// <summary>
        /// Signals the logic that it should prepare to undergo a change on the tree,
        /// by taking actions such as blocking event handlers temporarially, and so on.
        /// </summary>
        void BeginUpdate();

        /// <summary>
        /// Cancels the state that was set by BeginUpdate().
        /// </summary>
        void EndUpdate();
        void ExportCurrentViewToExcel(string exportedFileName, string templateFileName);
    }
}
