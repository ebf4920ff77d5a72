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
    }
}
