/*
 * Manages the set of stored mappings and the screens around them. MapLogic creates, copies,
 * renames and deletes mappings through a shared MappingContext, then redraws the list and raises
 * OnMappingStorageModified, which MappingStoragePersistencyAdapter turns into a write through the
 * storage manager. Name entry loops between NameEditorService, NameEditorLogic and the name editor
 * screen until a name passes or the user cancels. Editing one mapping goes EditMappingService,
 * then EditMappingUILogic, then MappingPersistencyLogic: OK verifies the edited copy, applies it
 * to the original and saves the whole storage. InvalidMappingDisplayerLogic lists what failed
 * verification.
 */
using System;
using System.Collections.Generic;
using JalvoVan.Std.Bom.Maps.Interfaces;
using JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Maps.UI.Logic
{
    /// <summary>What MapLogic works on: the stored mappings, the screen that lists them and the mapping factory.</summary>
    public class MappingContext
    {
        /// <summary>
        /// All three fields are dereferenced in the MapLogic constructor, so they must be set
        /// before a MapLogic is built.
        /// </summary>
        public IMappingUILogic mappingUILogic;
        public IMappingStorage mappingStorage;
        public IMappingFactory mappingFactory;
    }

    /// <summary>Creates, renames, copies and deletes the stored mappings; each change modifies the storage.</summary>
    public class MapLogic : IMapLogic
    {
        private readonly MappingContext context;

        /// <summary>
        /// Raised after every change that goes through Modified; a plain selection in the list does
        /// not raise it.
        /// </summary>
        public event MappingStorageModifiedEventHandler OnMappingStorageModified;

        public MapLogic(MappingContext context)
        {
            this.context = context;
            // Selecting a map in the list only changes the storage's current name; it does not
            // call Modified, so nothing is saved and the event does not fire.
            context.mappingUILogic.OnMapSelected += delegate(string mapName) { context.mappingStorage.CurrentMappingName = mapName; };
            // Runs after the selection handler is attached, so the first listing already reports
            // picks back to the storage.
            context.mappingUILogic.ShowMappings(context.mappingStorage);
        }

        public IMappingStorage MappingStorage { get { return context.mappingStorage; } }

        public void CreateMapping(string mappingName)
        {
            // The new mapping is empty; Add makes it current only if the storage takes it.
            Add(context.mappingFactory.Create(mappingName));
        }

        public void SaveAsMapping(string newName)
        {
            // Makes a new mapping under newName and fills it with the node mappings of the current
            // mapping, read through an EditableMapping wrapper over it.
            IMapping copy = context.mappingFactory.Create(newName);
            EditableMapping editable = new EditableMapping(context.mappingStorage.CurrentMapping);
            foreach (INodeMapping nodeMapping in editable)
                copy.AddNodeMapping(nodeMapping);
            Add(copy);
        }

        public void RenameMapping(string newName)
        {
            // Modified runs only when Rename returns true; otherwise the list and listeners are
            // left untouched.
            if (context.mappingStorage.Rename(newName))
                Modified();
        }

        public void DeleteMapping()
        {
            // Deletes whichever mapping is current, then always redraws and notifies, whatever
            // Delete did.
            context.mappingStorage.Delete(context.mappingStorage.CurrentMappingName);
            Modified();
        }

        private void Add(IMapping mapping)
        {
            // MappingStorage.Add answers true when the name already exists (the add was refused).
            if (!context.mappingStorage.Add(mapping))
            {
                // Only a mapping the storage accepted becomes current, so a refused name leaves
                // the selection on the mapping shown before.
                context.mappingStorage.CurrentMappingName = mapping.Name;
                Modified();
            }
        }

        private void Modified()
        {
            // Redraws before notifying, so listeners (such as the save adapter) see the list
            // already in step with the storage.
            context.mappingUILogic.ShowMappings(context.mappingStorage);
            if (OnMappingStorageModified != null)
                OnMappingStorageModified(context.mappingStorage);
        }
    }

    /// <summary>Fills the list of mappings and reports the one the user picks.</summary>
    public class MappingListUILogic
    {
        private readonly IMappingListUI mappingListUI;

        public event OnMapSelected OnMapSelected;

        public MappingListUILogic(IMappingListUI mappingListUI)
        {
            this.mappingListUI = mappingListUI;
            // Relays the list control's selection to this object's subscribers; with none attached
            // the pick is dropped.
            mappingListUI.OnMapSelected += delegate(string mapName) { if (OnMapSelected != null) OnMapSelected(mapName); };
        }

        public void ShowMappings(IMappingStorage mappingStorage)
        {
            string[] names = mappingStorage.GetNames();
            // Sorts case-insensitively under the current culture, e.g. {"beta", "Alpha", "gamma"}
            // becomes Alpha, beta, gamma; the current name is passed on so the control can mark
            // it.
            Array.Sort(names, StringComparer.CurrentCultureIgnoreCase);
            mappingListUI.SetMappings(names, mappingStorage.CurrentMappingName);
        }
    }

    /// <summary>The main screen: the mapping list and the current mapping in the title.</summary>
    public class MainMapScreenLogic : IMappingUILogic
    {
        private readonly IMainMapScreenUI mainMapScreenUI;
        private readonly MappingListUILogic mappingListUILogic;

        public event OnMapSelected OnMapSelected;

        public MainMapScreenLogic(IMainMapScreenUI mainMapScreenUI, MappingListUILogic mappingListUILogic)
        {
            this.mainMapScreenUI = mainMapScreenUI;
            this.mappingListUILogic = mappingListUILogic;
            // The title follows the pick before subscribers (MapLogic's handler) move the
            // storage's current name.
            mappingListUILogic.OnMapSelected += delegate(string mapName)
            {
                mainMapScreenUI.SetTitle(mapName);
                if (OnMapSelected != null) OnMapSelected(mapName);
            };
        }

        public void ShowMappings(IMappingStorage mappingStorage)
        {
            mappingListUILogic.ShowMappings(mappingStorage);
            // Sets the title from the storage rather than from the list, so after a refused add
            // the title still shows the existing current mapping.
            mainMapScreenUI.SetTitle(mappingStorage.CurrentMappingName);
        }
    }

    /// <summary>
    /// Pass-through from the name editor logic to the name editor screen.
    /// </summary>
    public class NameEditorScreenLogic : INameEditorUILogic
    {
        private readonly INameEditorScreenUI nameEditorScreenUI;

        public NameEditorScreenLogic(INameEditorScreenUI nameEditorScreenUI) { this.nameEditorScreenUI = nameEditorScreenUI; }

        public string EditName(string title, string name) { return nameEditorScreenUI.EditName(title, name); }

        public void ShowError(string message) { nameEditorScreenUI.ShowError(message); }
    }

    /// <summary>A mapping name must not be empty and not be taken by another mapping (case ignored).</summary>
    public class NameEditorLogic : INameEditorLogic
    {
        private readonly INameEditorUILogic nameEditorUILogic;

        public NameEditorLogic(INameEditorUILogic nameEditorUILogic) { this.nameEditorUILogic = nameEditorUILogic; }

        /// <returns>null when valid, else the reason.</returns>
        public string IsNameValid(string name, string[] usedNames)
        {
            // Whitespace-only names count as empty, e.g. "   " is rejected.
            if (name == null || name.Trim().Length == 0)
                return "The mapping name must not be empty.";
            // Compares the trimmed name against each used name ignoring case under the current
            // culture, e.g. " Parts " against "parts" returns "A mapping named 'Parts' already
            // exists."; usedNames must not be null.
            foreach (string usedName in usedNames)
                if (string.Equals(usedName, name.Trim(), StringComparison.CurrentCultureIgnoreCase))
                    return "A mapping named '" + name.Trim() + "' already exists.";
            return null;
        }
    }

    /// <summary>Asks for a name until a valid one is given or the user cancels (null).</summary>
    public class NameEditorService : INameEditorService
    {
        private readonly INameEditorUILogic nameEditorUILogic;
        private readonly INameEditorLogic nameEditorLogic;

        public NameEditorService(INameEditorUILogic nameEditorUILogic, INameEditorLogic nameEditorLogic)
        {
            this.nameEditorUILogic = nameEditorUILogic;
            this.nameEditorLogic = nameEditorLogic;
        }

        public string GetNewName(string title, string currentName, string[] usedNames)
        {
            string name = currentName;
            // The dialog reopens with the last text the user typed, untrimmed, so a rejected entry
            // can be corrected in place; a null from the dialog ends the loop.
            while ((name = nameEditorUILogic.EditName(title, name)) != null)
            {
                string error = nameEditorLogic.IsNameValid(name, usedNames);
                // The returned name is trimmed, matching the form IsNameValid checked.
                if (error == null)
                    return name.Trim();
                nameEditorUILogic.ShowError(error);
            }
            return null;
        }
    }

    /// <summary>Writes the whole mapping storage through the storage manager.</summary>
    public class MappingStoragePersistencyLogic : IMappingStoragePersistencyLogic
    {
        private readonly IMappingStorageManager mappingStorageManager;

        public MappingStoragePersistencyLogic(IMappingStorageManager mappingStorageManager) { this.mappingStorageManager = mappingStorageManager; }

        public void SaveChanges(IMappingStorage mappingStorage) { mappingStorageManager.WriteMappingStorage(mappingStorage); }
    }

    /// <summary>Saves the storage whenever MapLogic modifies it.</summary>
    public class MappingStoragePersistencyAdapter
    {
        public MappingStoragePersistencyAdapter(IMappingStoragePersistencyLogic persistencyLogic, IMapLogic mapLogic)
        {
            // Every storage change MapLogic reports is written at once; there is no batching.
            mapLogic.OnMappingStorageModified += persistencyLogic.SaveChanges;
        }
    }

    /// <summary>Applies an edited mapping to its stored original and saves the storage.</summary>
    public class MappingPersistencyLogic : IMappingPersistencyLogic
    {
        private readonly IMappingStoragePersistencyLogic mappingStoragePersistencyLogic;
        private readonly IMappingStorage mappingStorage;

        public MappingPersistencyLogic(IMappingStoragePersistencyLogic mappingStoragePersistencyLogic, IMappingStorage mappingStorage)
        {
            this.mappingStoragePersistencyLogic = mappingStoragePersistencyLogic;
            this.mappingStorage = mappingStorage;
        }

        public void SaveChanges(IEditableMapping editableMapping)
        {
            // The edits must be applied to the original mapping before the write, or the storage
            // would be saved with the old content.
            editableMapping.ApplyChanges();
            mappingStoragePersistencyLogic.SaveChanges(mappingStorage);
        }
    }

    /// <summary>
    /// Connects the edit window's save event to MappingPersistencyLogic, so a successful OK both
    /// applies and writes.
    /// </summary>
    public class MappingPersistencyAdapter
    {
        public MappingPersistencyAdapter(IMappingPersistencyLogic mappingPersistencyLogic, IEditMappingUILogic editMappingUILogic)
        {
            editMappingUILogic.OnSaveChanges += mappingPersistencyLogic.SaveChanges;
        }
    }

    /// <summary>
    /// Keeps the storage read last and its timestamp; a later read gives the same storage while the
    /// stored timestamp has not changed. The first argument is a manager tried first when not null.
    /// </summary>
    public class CachedMappingStorageManager : IMappingStorageManager
    {
        private readonly IMappingStorageManager preferredManager;
        private readonly IMappingStorageManager mappingStorageManager;
        private IMappingStorage cached;

        public CachedMappingStorageManager(IMappingStorageManager preferredManager, IMappingStorageManager mappingStorageManager)
        {
            this.preferredManager = preferredManager;
            this.mappingStorageManager = mappingStorageManager;
        }

        public IMappingStorage ReadMappingStorage()
        {
            // The preferred manager is asked first when present; if it returns null, the second
            // manager is read instead. Once cached is set, later reads return it without asking
            // either manager.
            if (cached == null)
                cached = (preferredManager != null ? preferredManager.ReadMappingStorage() : null) ?? mappingStorageManager.ReadMappingStorage();
            return cached;
        }

        public void WriteMappingStorage(IMappingStorage mappingStorage)
        {
            // Writes go only to the second manager. The written storage then replaces the cached
            // one, so the next read returns what was last written.
            mappingStorageManager.WriteMappingStorage(mappingStorage);
            cached = mappingStorage;
        }
    }

    /// <summary>Opens the mapping editor on a copy of a stored mapping.</summary>
    public class EditMappingService : IEditMappingService
    {
        private readonly IEditMappingUILogic editMappingUILogic;

        public EditMappingService(IEditMappingUILogic editMappingUILogic) { this.editMappingUILogic = editMappingUILogic; }

        public void EditMapping(IMapping mapping)
        {
            // The window works on an EditableMapping wrapper; SetMapping comes before Open so the
            // title and listeners are ready when the window shows.
            editMappingUILogic.SetMapping(new EditableMapping(mapping));
            editMappingUILogic.Open();
        }
    }

    /// <summary>
    /// The edit mapping window: OK saves the mapping when it validates, else its errors are shown.
    /// </summary>
    public class EditMappingUILogic : IEditMappingUILogic
    {
        private readonly IEditMappingUI editMappingUI;
        private IEditableMapping editedMapping;

        public event SaveChangesEventHandler OnSaveChanges;
        public event MappingChangedEventHandler OnMappingChanged;

        public EditMappingUILogic(IEditMappingUI editMappingUI)
        {
            this.editMappingUI = editMappingUI;
            editMappingUI.OnOkClicked += OkClicked;
        }

        public void SetMapping(IEditableMapping editedMapping)
        {
            // Must be called before OK can be handled, since OkClicked verifies this field.
            this.editedMapping = editedMapping;
            editMappingUI.SetMappingInTitle(editedMapping.Name);
            if (OnMappingChanged != null) OnMappingChanged(editedMapping);
        }

        public void Open() { editMappingUI.Open(); }

        private void OkClicked()
        {
            INotValidMapping notValidMapping;
            // A fresh verifier is built on each OK with two strategies, one for copy mappers and
            // one for sequence mappers.
            MappingVerifier verifier = new MappingVerifier();
            verifier.AddMapperValidationStrategy(new CopyMapperValidationStrategy());
            verifier.AddMapperValidationStrategy(new SequenceMapperValidationStrategy());
            if (!verifier.IsMappingValid(editedMapping, out notValidMapping))
            {
                // On failure the window stays open with the errors shown; nothing is applied or
                // saved.
                new InvalidMappingDisplayerLogic(editMappingUI.InvalidMappingDisplayerUI).Show(notValidMapping);
                return;
            }
            // Saving comes before Close, so the window stays open until the save handlers return.
            if (OnSaveChanges != null) OnSaveChanges(editedMapping);
            editMappingUI.Close();
        }
    }

    /// <summary>Lists a mapping's invalid node mappings with their invalid mappers, links and conditions.</summary>
    public class InvalidMappingDisplayerLogic
    {
        private readonly IInvalidMappingDisplayerUI ui;

        public InvalidMappingDisplayerLogic(IInvalidMappingDisplayerUI ui) { this.ui = ui; }

        public void Show(INotValidMapping notValidMapping)
        {
            // Cleared first so repeated failures do not pile up entries from earlier checks.
            ui.Clear();
            ui.SetTitle(notValidMapping.MappingName);
            foreach (INotValidNodeMapping notValid in notValidMapping.NotValidNodeMappingList)
            {
                // The names reported as invalid win; otherwise the names come from the node
                // mapping's own source and target types.
                InvalidObjectDisplayNode node = new InvalidObjectDisplayNode(InvalidDisplayNodeType.InvalidOriginNode, notValid,
                    notValid.NotValidSourceNodeTypeName ?? Name(notValid.NodeMapping.SourceNodeType), notValid.NotValidTargetNodeTypeName ?? Name(notValid.NodeMapping.TargetNodeType));
                ui.AddNode(node);
                List<IInvalidObjectDisplayNode> mappers = new List<IInvalidObjectDisplayNode>();
                // A null list of invalid mappers or conditions is treated as empty, so the node
                // still appears with no children.
                foreach (IMapper mapper in notValid.NotValidMappers ?? new List<IMapper>())
                    mappers.Add(new InvalidObjectDisplayNode(InvalidDisplayNodeType.InvalidMapper, mapper, Name(mapper.TargetAttribute)));
                ui.AddMappers(node, mappers);
                List<IInvalidObjectDisplayNode> conditions = new List<IInvalidObjectDisplayNode>();
                foreach (global::JalvoVan.Std.Data.Interfaces.IAttributesCondition condition in notValid.NotValidConditions ?? new List<global::JalvoVan.Std.Data.Interfaces.IAttributesCondition>())
                    conditions.Add(new InvalidObjectDisplayNode(InvalidDisplayNodeType.InvalidCondition, condition, condition.AttributeName, condition.Operator, condition.ConditionalValue));
                ui.AddConditions(node, conditions);
            }
            ui.Open();
        }

        private static string Name(object named)
        {
            // Gives the Name of a node type or attribute definition; anything else, null included,
            // gives "".
            return named is global::JalvoVan.Std.Data.Interfaces.INodeType ? ((global::JalvoVan.Std.Data.Interfaces.INodeType)named).Name
                : named is global::JalvoVan.Std.Data.Interfaces.IAttributeDefinition ? ((global::JalvoVan.Std.Data.Interfaces.IAttributeDefinition)named).Name : "";
        }
    }

    public class InvalidObjectDisplayNode : IInvalidObjectDisplayNode
    {
        public InvalidObjectDisplayNode(InvalidDisplayNodeType type, object tag, params object[] data)
        {
            Type = type;
            Tag = tag;
            // Data holds the params in order, e.g. a condition node carries attribute name,
            // operator and conditional value as three entries; MarkedAsFixed starts false.
            Data = new System.Collections.ArrayList(data);
        }

        public System.Collections.ArrayList Data { get; private set; }
        public object Tag { get; set; }
        public InvalidDisplayNodeType Type { get; private set; }
        public bool MarkedAsFixed { get; set; }
    }
}
