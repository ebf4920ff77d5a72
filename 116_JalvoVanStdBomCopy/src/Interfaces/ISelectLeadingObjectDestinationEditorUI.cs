namespace JalvoVan.Std.Bom.Copy.Interfaces
{
    public interface ISelectLeadingObjectDestinationEditorUI
    {
        /// <summary>
        /// User selected Root in the leading objects editor.
        /// </summary>
        event SimpleEvent userSelectedLeadingObjectRoot;

        /// <summary>
        /// User selected a supper class in the leading object editor.
        /// </summary>
        event StringEvent userSelectedLeadingObjectSuperclass;

        /// <summary>
        /// User selected an item in the leading objects editor.
        /// </summary>
        event IntEvent userSelectedLeadingObject;
        
        /// <summary>
        /// User deselected an item in the leading objects editor.
        /// </summary>
        event SimpleEvent userDeselectedLeadingObject;

        /// <summary>
        /// Item display values and superclass names are passed as two arrays; SelectLeadingObject
        /// uses the same pair to pick an entry.
        /// </summary>
        void SetDestinations(IPresentationObject[] newIitemDisplayValueList, IPresentationObject[] newItemSuperclassNameList);

        /// <summary>
        /// Picks an entry by display value and superclass name, not by index.
        /// </summary>
        void SelectLeadingObject(string newDisplayValue, string newSuperclassName);

        /// <summary>
        /// Selects the root rather than a specific leading object.
        /// </summary>
        void SelectRoot();
    }
}
