/*
 * Wires the mapping utility's actions. An action id chosen on the main screen goes to
 * MappingActionsLogic, which finds its definition and raises onMappingActionsExecuted.
 * MappingActionsHandler then gets an IContextAction from the factory and runs it only if
 * AllowOperation is true. MapContextActionFactory builds each action from an execute delegate and
 * an allow delegate that read the current mapping and the selection when called, not when built.
 * Context menus get their items through ContextMenuActionsProvider, and ContextProvidersManager
 * switches the node mapping tree's provider with the selection. Smaller helpers cover focus,
 * operators and attribute values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Model.UI.Interfaces;
using JalvoVan.Std.Bom.UI.Interfaces;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Maps.UI.Logic
{
    /// <summary>The display names of the mapping actions, by action id.</summary>
    public class ActionIDFactory : IActionIDFactory
    {
        /// <summary>
        /// Action id to display name; adding an id a second time overwrites its name.
        /// </summary>
        private readonly Dictionary<string, string> names = new Dictionary<string, string>();
        public void Add(string actionId, string actionName) { names[actionId] = actionName; }
        /// <summary>
        /// An id with no name falls back to itself: with nothing added, GetName("X") gives "X".
        /// </summary>
        public string GetName(string actionId) { string name; return names.TryGetValue(actionId, out name) ? name : actionId; }
    }

    /// <summary>Turns the action id chosen on the main screen into its action definition.</summary>
    public class MappingActionsLogic : IMappingActionsLogic
    {
        private readonly IActionDefinition[] actionDefinitions;
        public event MappingActionsExecuted onMappingActionsExecuted;

        /// <summary>
        /// Definitions are looked up by ActionID; an id matching none raises nothing, and with
        /// duplicate ids Array.Find takes the first.
        /// </summary>
        public MappingActionsLogic(IMappingActionsUI mappingActionsUI, IActionDefinition[] actionDefinitions)
        {
            this.actionDefinitions = actionDefinitions;
            mappingActionsUI.onMappingActionSelected += delegate(string actionID)
            {
                IActionDefinition definition = Array.Find(actionDefinitions, delegate(IActionDefinition d) { return d.ActionID == actionID; });
                if (definition != null && onMappingActionsExecuted != null) onMappingActionsExecuted(definition);
            };
        }

        public IEnumerable ActionDefinitions { get { return actionDefinitions; } }
    }

    /// <summary>Runs the action of each executed definition when it is allowed.</summary>
    public class MappingActionsHandler
    {
        public MappingActionsHandler(IMappingActionsLogic mappingActionsLogic, IContextActionFactory contextActionFactory)
        {
            // An id the factory does not know gives a null action, so nothing runs; a known action
            // runs only while it allows itself.
            mappingActionsLogic.onMappingActionsExecuted += delegate(IActionDefinition definition)
            {
                IContextAction action = contextActionFactory.GetAction(definition);
                if (action != null && action.AllowOperation()) action.Execute();
            };
        }
    }

    public class MapContextAction : IContextAction
    {
        private readonly Action execute;
        private readonly Func<bool> allow;

        /// <summary>
        /// Both delegates are called anew each time, so AllowOperation follows the current state.
        /// </summary>
        public MapContextAction(string id, Action execute, Func<bool> allow)
        {
            ID = id;
            this.execute = execute;
            this.allow = allow;
        }

        public string ID { get; private set; }
        public void Execute() { execute(); }
        public bool AllowOperation() { return allow(); }
    }

    /// <summary>The actions of the main screen (mappings) and of the editor's context menus (node, link and attribute mappings).</summary>
    public class MapContextActionFactory : IContextActionFactory
    {
        private readonly IMapLogic mapLogic;
        private readonly IMappingEditorLogic mappingEditorLogic;
        private readonly IServiceFactory serviceFactory;
        private readonly IActionIDFactory actionIDFactory;
        private readonly ISelectionManager selectionManager;

        public MapContextActionFactory(IMapLogic mapLogic, IMappingEditorLogic mappingEditorLogic, IServiceFactory serviceFactory, IActionIDFactory actionIDFactory, ISelectionManager selectionManager)
        {
            this.mapLogic = mapLogic;
            this.mappingEditorLogic = mappingEditorLogic;
            this.serviceFactory = serviceFactory;
            this.actionIDFactory = actionIDFactory;
            this.selectionManager = selectionManager;
        }

        /// <summary>
        /// Each call builds a new action; ids not listed here give null.
        /// </summary>
        public IContextAction GetAction(IActionDefinition definition)
        {
            string id = definition.ActionID;
            // These checks run when the action is asked, so they see the mapping and selection of
            // that moment.
            Func<bool> hasMapping = delegate { return mapLogic.MappingStorage.CurrentMapping != null; };
            Func<bool> hasNodeMapping = delegate { return selectionManager.GetSelection() != null; };
            switch (id)
            {
                case "NewMappingAction":
                    // Always allowed; a new mapping starts from an empty name, and no name is
                    // removed from the used list.
                    return new MapContextAction(id, delegate { string name = AskName(id, "", null); if (name != null) mapLogic.CreateMapping(name); }, delegate { return true; });
                case "RenameMappingAction":
                    // The current name is passed as its own name, so keeping it is not refused as
                    // taken: with mappings "A" and "B", renaming "A" checks against "B" only.
                    return new MapContextAction(id, delegate { string name = AskName(id, mapLogic.MappingStorage.CurrentMappingName, mapLogic.MappingStorage.CurrentMappingName); if (name != null) mapLogic.RenameMapping(name); }, hasMapping);
                case "SaveAsMappingAction":
                    // No own name is removed, so a copy of "A" must differ from both "A" and "B".
                    return new MapContextAction(id, delegate { string name = AskName(id, mapLogic.MappingStorage.CurrentMappingName, null); if (name != null) mapLogic.SaveAsMapping(name); }, hasMapping);
                case "DeleteConfirmationAction":
                    return new MapContextAction(id, delegate
                    {
                        IMappingDeleteConfirmationService confirmation = (IMappingDeleteConfirmationService)serviceFactory.GetService(typeof(IMappingDeleteConfirmationService));
                        confirmation.CurrentMappingName = mapLogic.MappingStorage.CurrentMappingName;
                        // Any answer but Yes leaves the mapping in place.
                        if (confirmation.Confirm() == ConfirmationResult.Yes) mapLogic.DeleteMapping();
                    }, hasMapping);
                case "EditMappingAction":
                    return new MapContextAction(id, delegate { ((IEditMappingService)serviceFactory.GetService(typeof(IEditMappingService))).EditMapping(mapLogic.MappingStorage.CurrentMapping); }, hasMapping);
                case "stdAddNodeMapping":
                    // The cast runs here, when GetAction builds the delegate, so a Parameter of
                    // another type makes GetAction itself throw.
                    return new MapContextAction(id, ((INodeMappingEditingAdapter)definition.Parameter).OpenAdditionEditor, delegate { return mappingEditorLogic.Mapping != null; });
                case "stdDeleteNodeMapping":
                    return new MapContextAction(id, ((INodeMappingEditingAdapter)definition.Parameter).OpenDeletionEditor, hasNodeMapping);
                case "stdAddLinkNodeMapping":
                    // A link mapping is added under the selected node mapping, so one must be
                    // selected.
                    return new MapContextAction(id, ((INodeMappingEditingAdapter)definition.Parameter).OpenAdditionEditor, hasNodeMapping);
                case "stdDeleteLinkNodeMapping":
                    // Deleting needs a selected link mapping, not just a node mapping.
                    return new MapContextAction(id, ((INodeMappingEditingAdapter)definition.Parameter).OpenDeletionEditor, delegate { return selectionManager.GetSelectedLinkMapping() != null; });
                case "stdAddMapper":
                    // Mapper actions take an IAttributeMappingEditingAdapter from the definition
                    // instead.
                    return new MapContextAction(id, ((IAttributeMappingEditingAdapter)definition.Parameter).OpenEditor, hasNodeMapping);
                case "stdDeleteMapper":
                    return new MapContextAction(id, ((IAttributeMappingEditingAdapter)definition.Parameter).OpenDeletionEditor, delegate { return selectionManager.GetSelectedMapper() != null; });
            }
            return null;
        }

        /// <summary>Asks for a mapping name not used by another mapping (the renamed one's own name aside).</summary>
        private string AskName(string actionId, string currentName, string ownName)
        {
            List<string> used = new List<string>(mapLogic.MappingStorage.GetNames());
            used.Remove(ownName);
            INameEditorService nameEditorService = (INameEditorService)serviceFactory.GetService(typeof(INameEditorService));
            // The dialog's title is the action's display name, or its id when none was added.
            return nameEditorService.GetNewName(actionIDFactory.GetName(actionId), currentName, used.ToArray());
        }
    }

    /// <summary>Gives a context menu its items and the actions behind them.</summary>
    public class ContextMenuActionsProvider : IActionsProvider
    {
        /// <summary>
        /// Not readonly: PrepareActions replaces the set, and the handler below reads the field
        /// each time it runs.
        /// </summary>
        private IActionDefinitionCollection definitions;
        private readonly IContextActionFactory contextActionFactory;

        public ContextMenuActionsProvider(IActionDefinitionCollection definitions, IContextActionFactory contextActionFactory)
        {
            this.definitions = definitions;
            this.contextActionFactory = contextActionFactory;
        }

        public void PrepareActions(IActionDefinitionCollection sourceDefinitions) { definitions = sourceDefinitions; }

        public CollectActionsEventHandler CollectActionsEventHandler
        {
            get
            {
                return delegate(IActionDefinitionCollection definitionCollection, IActionsCollection actionsCollection)
                {
                    // Every definition becomes a menu item, but only one with a non-empty id and
                    // an action the factory knows gets an action.
                    foreach (IActionDefinition definition in definitions)
                    {
                        definitionCollection.Add(definition);
                        IContextAction action = definition.ActionID.Length == 0 ? null : contextActionFactory.GetAction(definition);
                        if (action != null) actionsCollection.Add(action);
                    }
                };
            }
        }
    }

    /// <summary>The node mapping tree's context menu: the link mapping items while a link mapping is selected, else the node mapping ones.</summary>
    public class ContextProvidersManager
    {
        private readonly IContextActionsManager contextActionsManager;
        private readonly Dictionary<string, IActionsProvider> providers = new Dictionary<string, IActionsProvider>();
        private IActionsProvider active;

        /// <summary>
        /// Selection changes switch between the providers registered as "NodeMapping" and
        /// "LinkMapping", so they must be registered under exactly these keys.
        /// </summary>
        public ContextProvidersManager(IContextActionsManager contextActionsManager, ISelectionManager selectionManager)
        {
            this.contextActionsManager = contextActionsManager;
            selectionManager.OnSelectionChanged += delegate { SetProviderAsActive("NodeMapping"); };
            selectionManager.OnSelectedLinkMappingChanged += delegate { SetProviderAsActive("LinkMapping"); };
        }

        public void RegisterContextActionsProvider(string key, IActionsProvider provider) { providers[key] = provider; }

        public void SetProviderAsActive(string key)
        {
            IActionsProvider provider;
            // An unknown key or the provider already active changes nothing, so repeated selection
            // events do not register it twice.
            if (!providers.TryGetValue(key, out provider) || provider == active) return;
            // The old provider is unregistered first, so only one listener fills the menu.
            if (active != null) contextActionsManager.UnregisterListener(active);
            active = provider;
            contextActionsManager.RegisterListener(provider);
        }
    }

    public class MappersContextProvidersManager
    {
        private readonly IContextActionsManager contextActionsManager;

        public MappersContextProvidersManager(IContextActionsManager contextActionsManager) { this.contextActionsManager = contextActionsManager; }

        /// <summary>
        /// The key is ignored and every provider stays registered, so all of them fill the mappers'
        /// menu together.
        /// </summary>
        public void RegisterContextActionsProvider(string key, IActionsProvider provider) { contextActionsManager.RegisterListener(provider); }
    }

    /// <summary>One view at a time owns the focus: a view claiming it takes it from the others.</summary>
    public class FocusOwnershipManager : IFocusOwnershipManager
    {
        private readonly List<IFocusOwnershipCompetitor> competitors = new List<IFocusOwnershipCompetitor>();

        public void RegisterCompetitor(IFocusOwnershipCompetitor competitor)
        {
            competitors.Add(competitor);
            // Each claim removes the focus from every other registered competitor, but the
            // claimer's own state is left alone.
            competitor.OnClaimFocus += delegate(IFocusOwnershipCompetitor claimer)
            {
                foreach (IFocusOwnershipCompetitor other in competitors)
                    if (other != claimer) other.RemoveFocusOwnership();
            };
        }
    }

    public class OperatorsFactory : IOperatorsFactory
    {
        public ConditionOperator[] GetOperators()
        {
            // Keeps every enum value but None, in the order Enum.GetValues gives them.
            return Array.FindAll((ConditionOperator[])Enum.GetValues(typeof(ConditionOperator)), delegate(ConditionOperator o) { return o != ConditionOperator.None; });
        }
    }

    /// <summary>Lookup keys and references are shown by their text; other values as they are.</summary>
    public class AttributeValueConvertor : IAttributeValueConvertor
    {
        private readonly ILookupFactory lookupFactory;
        private readonly IReferenceFactory referenceFactory;

        public AttributeValueConvertor(ILookupFactory lookupFactory, IReferenceFactory referenceFactory)
        {
            this.lookupFactory = lookupFactory;
            this.referenceFactory = referenceFactory;
        }

        /// <summary>
        /// Null stays null; a lookup value is shown by its entry, so with a lookup of 1 to "Red"
        /// and 2 to "Blue", 2 gives "Blue"; a reference is shown by the factory's display value,
        /// and any other value is passed through unchanged.
        /// </summary>
        public object ConvertAttributeLogicValueToDisplayValue(IAttributeDefinition attributeDefinition, AttributeTypeEnum attributeType, object attributeLogicValue)
        {
            if (attributeLogicValue == null) return null;
            if (attributeType == AttributeTypeEnum.Lookup) return lookupFactory.GetLookup(attributeDefinition)[attributeLogicValue];
            if (attributeType == AttributeTypeEnum.Reference) return referenceFactory.GetReferenceDisplayValue(attributeDefinition, attributeLogicValue);
            return attributeLogicValue;
        }

        public object ConvertAttributeDisplayValueToLogicValue(IAttributeDefinition attributeDefinition, object displayValue)
        {
            // The lookup's entries are searched in order for the first whose value equals the
            // display value, and its key is returned: "Blue" gives 2. A text matching no entry, or
            // any non-lookup attribute (references included), is returned as given.
            if (attributeDefinition.AttributeType.Type == AttributeTypeEnum.Lookup)
                foreach (DictionaryEntry entry in lookupFactory.GetLookup(attributeDefinition))
                    if (Equals(entry.Value, displayValue)) return entry.Key;
            return displayValue;
        }
    }
}
