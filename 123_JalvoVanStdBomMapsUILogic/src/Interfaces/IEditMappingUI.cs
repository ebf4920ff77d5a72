namespace JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces
{
    /// <summary>
    /// Main editing window that exposes the sub-views for conditions, attribute mapping, node
    /// mapping and relation links.
    /// </summary>
    public interface IEditMappingUI
    {
        INodeMappingConditionsUI NodeMappingConditionsUI
        {
            get;
        }

        IAttributeMappingUI AttributeMappingUI
        {
            get;
        }

        INodeMappingUI NodeMappingUI
        {
            get;
        }

        INodeMappingEditorUI NodeMappingEditorUI
        {
            get;
        }

        IRelationLinkUI RelationLinkUI
        {
            get;
        }

        void Open();

        void SetMappingInTitle(string mappingName);

        /// <summary>
        /// Brings the conditions tab to the front.
        /// </summary>
        void ActivateConditionsTab();

        event OkClickedEventHandler OnOkClicked;

        /// <summary>Where the errors of a mapping that does not validate are shown.</summary>
        IInvalidMappingDisplayerUI InvalidMappingDisplayerUI { get; }

        /// <summary>Closes the window once the mapping is saved.</summary>
        void Close();
    }
}
