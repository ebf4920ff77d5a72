namespace JalvoVan.Std.Bom.Copy.Interfaces
{
    public interface ISelectHierarchicalLinkDestinationEditorUI
    {
        /// <summary>
        /// User selected in the hierarchical links editor.
        /// </summary>
        event SimpleEvent userSelectedHierarchichalLinkRoot;

        /// <summary>
        /// User selected in the hierarchical links editor.
        /// </summary>
        event IntEvent userSelectedHierarchichalLink;

        /// <summary>
        /// User deselected in the hierarchical links editor.
        /// </summary>
        event SimpleEvent userDeselectedHierarchichalLink;

        /// <summary>
        /// Selection events report an int index into this list, while SelectHierarchicalLink
        /// selects by display value.
        /// </summary>
        void SetDestinations(IPresentationObject[] newItemTextList);

        void SelectRoot();

        void SelectHierarchicalLink(string displayValue);
    }
}
