// Contracts of the mapping editor's views and display nodes that were not shipped, with the members their logic calls.
using System.Collections.Generic;
using JalvoVan.Std.Bom.Maps.Interfaces;
using JalvoVan.Std.Bom.Model.UI.Interfaces;

namespace JalvoVan.Std.Bom.Maps.UI.Logic
{
    public interface IDisplayMappingCondition
    {
    }
}

namespace JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces
{
    /// <summary>A mapper as shown in the attribute mapping list.</summary>
    public interface IMapperDisplayNode
    {
        /// <summary>
        /// The text shown for the mapper; Mapper is the object behind the row.
        /// </summary>
        string Text { get; set; }
        IMapper Mapper { get; set; }
        object Icon { get; set; }
    }

    /// <summary>A node or link mapping as shown in the node mapping tree; link mappings are its children.</summary>
    public interface INodeMappingDisplayNode
    {
        string Text { get; set; }
        INodeMapping NodeMapping { get; set; }
        object Icon { get; set; }
        /// <summary>
        /// Created by the implementation; callers add to this list rather than replace it, as it
        /// has no setter.
        /// </summary>
        List<INodeMappingDisplayNode> Children { get; }
    }

    /// <summary>
    /// The conditions editor: it is filled through the three setters and reports add and delete
    /// requests through its events, after which the handler reads the chosen attribute, operator,
    /// value and condition.
    /// </summary>
    public interface INodeMappingConditionsUI
    {
        event AddConditionRequestEventHandler OnAddConditionRequest;
        event DeleteConditionRequestEventHandler OnDeleteConditionRequest;
        void SetAttributes(string[] attributeNames);
        void SetOperators(string[] operatorNames);
        void SetConditions(string[] conditions);
        string ChosenAttribute { get; }
        /// <summary>
        /// The operator and the selected condition come as ints, the attribute and the value as
        /// text.
        /// </summary>
        int ChosenOperator { get; }
        string ConditionalValue { get; }
        int SelectedCondition { get; }
    }

    public interface IAttributeMappingUI
    {
        event SelectedMapperChangedEventHandler OnSelectedMapperChanged;
        /// <summary>
        /// Each view gives its own context menu, which the context action providers fill.
        /// </summary>
        IContextUI GetContextMenu();
        void SetMappers(IMapperDisplayNode[] mapperDisplayNodes);
    }

    public interface INodeMappingUI
    {
        event SelectedNodeMappingChangedEventHandler OnSelectedNodeMappingChanged;
        event SelectedLinkMappingChangedEventHandler OnSelectedLinkMappingChanged;
        IContextUI GetContextMenu();
        void SetNodeMappings(INodeMappingDisplayNode[] nodeMappingDisplayNodes);
    }

    /// <summary>The list of the stored mappings on the main screen.</summary>
    public interface IMappingListUI
    {
        /// <summary>
        /// SetMappings gives all stored names together with the current one, so the view can mark
        /// it.
        /// </summary>
        event OnMapSelected OnMapSelected;
        void SetMappings(string[] mappingNames, string currentMappingName);
    }

    /// <summary>The main screen of the utility (its actions come through IMappingActionsUI).</summary>
    public interface IMainMapScreenUI
    {
        void SetTitle(string currentMappingName);
    }

    public interface IMappingUILogic
    {
        event OnMapSelected OnMapSelected;
        void ShowMappings(IMappingStorage mappingStorage);
    }

    /// <summary>
    /// The main screen's actions call these: New calls CreateMapping, Rename calls RenameMapping,
    /// Save As calls SaveAsMapping and delete calls DeleteMapping. Rename, save-as and delete are
    /// offered only while MappingStorage.CurrentMapping is not null, and only CreateMapping takes a
    /// mapping to act on; the others take at most a new name.
    /// </summary>
    public interface IMapLogic
    {
        event MappingStorageModifiedEventHandler OnMappingStorageModified;
        IMappingStorage MappingStorage { get; }
        void CreateMapping(string mappingName);
        void RenameMapping(string newName);
        void SaveAsMapping(string newName);
        void DeleteMapping();
    }

    /// <summary>Asks the user for a name (null: cancelled).</summary>
    public interface INameEditorScreenUI
    {
        string EditName(string title, string name);
        void ShowError(string message);
    }

    public interface INameEditorUILogic
    {
        string EditName(string title, string name);
        void ShowError(string message);
    }

    public interface INameEditorLogic
    {
        /// <summary>
        /// Answers with a string rather than a bool, given the names already in use.
        /// </summary>
        string IsNameValid(string name, string[] usedNames);
    }

    public interface INameEditorService : global::JalvoVan.Std.Bom.Interfaces.IBomService
    {
        /// <summary>
        /// MapContextActionFactory passes the action's display name as the title and, for a rename,
        /// the used names without the mapping's own name. A null answer leaves the mapping
        /// unchanged.
        /// </summary>
        string GetNewName(string title, string currentName, string[] usedNames);
    }

    public interface IEditMappingService : global::JalvoVan.Std.Bom.Interfaces.IBomService
    {
        void EditMapping(IMapping mapping);
    }

    public interface IMappingDeleteConfirmationService : global::JalvoVan.Std.Bom.Interfaces.IBomService
    {
        /// <summary>
        /// Write-only: set just before Confirm, and only a Yes answer leads to DeleteMapping.
        /// </summary>
        string CurrentMappingName { set; }
        global::JalvoVan.Std.Bom.Interfaces.ConfirmationResult Confirm();
    }

    public interface IMappingEditorLogic
    {
        /// <summary>
        /// While this is null the add-node-mapping action is not allowed.
        /// </summary>
        IEditableMapping Mapping { get; }
        void SetMapping(IEditableMapping mapping);
        void AddNodeMapping(INodeMapping nodeMapping);
        void DeleteNodeMapping(INodeMapping nodeMapping);
        void AddLinkMapping(INodeMapping nodeMapping, INodeMapping linkMapping);
        void DeleteLinkMapping(INodeMapping nodeMapping, INodeMapping linkMapping);
        void AddMapper(IMapper mapper);
        void DeleteMapper(IMapper mapper);
    }

    public interface IOperatorsFactory
    {
        /// <summary>
        /// The shown OperatorsFactory returns every ConditionOperator except None.
        /// </summary>
        global::JalvoVan.Std.Data.Interfaces.ConditionOperator[] GetOperators();
    }
}
