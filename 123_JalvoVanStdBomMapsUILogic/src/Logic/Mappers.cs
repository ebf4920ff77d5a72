/*
 * Drives the attribute-mapper part of the mapping editor. SelectionAdapter takes the mappers of
 * the selected node or link mapping, splits them by kind and hands each group to its list logic
 * (copy, default value, sequence). Each list captions its mappers, marks any its validator refuses
 * with " (!)", and reports selections to the selection manager and deletions as events. Adding a
 * mapper starts in CreateNewMapperEditorUILogic: the chosen mapper type picks an editing adapter,
 * which builds a blank mapper, wraps it as editable and opens the matching editor. On apply, the
 * editor validates the mapper and raises a created event that the adapter forwards to the mapping
 * editor logic's AddMapper. Delete events from the lists go to DeleteMapper.
 */
using System;
using System.Collections.Generic;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Bom.Maps.Interfaces;
using JalvoVan.Std.Bom.Maps.Mappers;
using JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Maps.UI.Logic
{
    /// <summary>Shared by the mapper list logics: the caption of a mapper, marked when its validator refuses it.</summary>
    public abstract class MapperUILogicBase
    {
        protected readonly ISelectionManager selectionManager;
        protected readonly IMapperDisplayNodeFactory displayNodeFactory;
        private readonly IMapperValidator validator;
        /// <summary>
        /// Holds the display nodes of the current list, so Find can map a mapper back to its node;
        /// SetMappers clears it together with the UI.
        /// </summary>
        protected readonly List<IMapperDisplayNode> nodes = new List<IMapperDisplayNode>();

        protected MapperUILogicBase(ISelectionManager selectionManager, IMapperDisplayNodeFactory displayNodeFactory, IMapperValidator validator)
        {
            this.selectionManager = selectionManager;
            this.displayNodeFactory = displayNodeFactory;
            this.validator = validator;
        }

        protected IMapperDisplayNode Fill(IMapperDisplayNode node, IMapper mapper, string text)
        {
            // One validator serves every mapper, so SetMapper must come right before Validate for
            // each one.
            validator.SetMapper(mapper);
            node.Mapper = mapper;
            // E.g. a copy mapper from Name to Title that fails validation is captioned "Copy Name
            // -> Title (!)".
            node.Text = text + (validator.Validate() ? "" : " (!)");
            nodes.Add(node);
            return node;
        }

        /// <summary>
        /// Matches by reference; gives null when the mapper is not in the current list.
        /// </summary>
        protected IMapperDisplayNode Find(IMapper mapper) { return nodes.Find(delegate(IMapperDisplayNode n) { return n.Mapper == mapper; }); }

        /// <summary>
        /// A missing attribute shows as "?", as on a freshly made mapper.
        /// </summary>
        internal static string Name(IAttributeDefinition attribute) { return attribute == null ? "?" : attribute.Name; }
    }

    public class CopyMapperUILogic : MapperUILogicBase, ICopyMapperUILogic
    {
        private readonly ICopyMapperUI ui;
        public event DeleteCopyMapperEventHandler OnDeleteCopyMapper;

        public CopyMapperUILogic(ICopyMapperUI ui, ISelectionManager selectionManager, ITranslator translator, IMapperDisplayNodeFactory displayNodeFactory, IMapperValidator validator)
            : base(selectionManager, displayNodeFactory, validator)
        {
            this.ui = ui;
            // Selecting a row tells the selection manager; the other lists learn of it through the
            // manager's listeners, not directly.
            ui.OnSelectedCopyMapperChanged += delegate(IMapperDisplayNode node) { selectionManager.SetMapperSelection(node.Mapper); };
            // The deleted node's Mapper is cast back to the list's own kind, which holds because
            // Fill only put that kind on these nodes.
            ui.OnCopyMapperDeleted += delegate(IMapperDisplayNode node) { if (OnDeleteCopyMapper != null) OnDeleteCopyMapper((ICopyMapper)node.Mapper); };
        }

        public void SetMappers(ICopyMapper[] mappers)
        {
            ui.ClearCopyMappers();
            // Cleared with the UI so Find never returns a node from an earlier selection.
            nodes.Clear();
            foreach (ICopyMapper mapper in mappers)
                ui.AddCopyMapper(Fill(displayNodeFactory.CreateCopyMapperDisplayNode(), mapper, "Copy " + Name(mapper.SourceAttribute) + " -> " + Name(mapper.TargetAttribute)));
        }

        /// <summary>
        /// A new delegate on each get; selecting a mapper not in this list passes null to the UI.
        /// </summary>
        public SelectedCopyMapperChangedEventHandler Listener { get { return delegate(ICopyMapper mapper) { ui.SetSelectedCopyMapper(Find(mapper)); }; } }
    }

    public class DefaultValueMapperUILogic : MapperUILogicBase, IDefaultValueMapperUILogic
    {
        private readonly IDefaultValueMapperUI ui;
        public event DeleteDefaultValueMapperEventHandler OnDeleteDefaultValueMapper;

        public DefaultValueMapperUILogic(IDefaultValueMapperUI ui, ISelectionManager selectionManager, ITranslator translator, IMapperDisplayNodeFactory displayNodeFactory, IMapperValidator validator, global::JalvoVan.Std.Bom.UI.Logic.Interfaces.IAttributeValueConvertor attributeValueConvertor)
            : base(selectionManager, displayNodeFactory, validator)
        {
            this.ui = ui;
            ui.OnSelectedDefaultValueMapperChanged += delegate(IMapperDisplayNode node) { selectionManager.SetMapperSelection(node.Mapper); };
            ui.OnDefaultValueMapperDeleted += delegate(IMapperDisplayNode node) { if (OnDeleteDefaultValueMapper != null) OnDeleteDefaultValueMapper((IDefaultValueMapper)node.Mapper); };
        }

        public void SetMappers(IDefaultValueMapper[] mappers)
        {
            ui.ClearDefaultValueMappers();
            nodes.Clear();
            foreach (IDefaultValueMapper mapper in mappers)
                ui.AddDefaultValueMapper(Fill(displayNodeFactory.CreateDefaultValueMapperDisplayNode(), mapper, "Default " + Name(mapper.TargetAttribute) + " = " + mapper.DefaultValue));
        }

        public SelectedDefaultValueMapperChangedEventHandler Listener { get { return delegate(IDefaultValueMapper mapper) { ui.SetSelectedDefaultValueMapper(Find(mapper)); }; } }
    }

    public class SequenceMapperUILogic : MapperUILogicBase, ISequenceMapperUILogic
    {
        private readonly ISequenceMapperUI ui;
        public event DeleteSequenceMapperEventHandler OnDeleteSequenceMapper;

        public SequenceMapperUILogic(ISequenceMapperUI ui, ISelectionManager selectionManager, ITranslator translator, IMapperDisplayNodeFactory displayNodeFactory, IMapperValidator validator)
            : base(selectionManager, displayNodeFactory, validator)
        {
            this.ui = ui;
            ui.OnSelectedSequenceMapperChanged += delegate(IMapperDisplayNode node) { selectionManager.SetMapperSelection(node.Mapper); };
            ui.OnSequenceMapperDeleted += delegate(IMapperDisplayNode node) { if (OnDeleteSequenceMapper != null) OnDeleteSequenceMapper((ISequenceMapper)node.Mapper); };
        }

        public void SetMappers(ISequenceMapper[] mappers)
        {
            ui.ClearSequenceMappers();
            nodes.Clear();
            foreach (ISequenceMapper mapper in mappers)
                ui.AddSequenceMapper(Fill(displayNodeFactory.CreateSequenceMapperDisplayNode(), mapper, "Sequence " + mapper.SequenceName + " -> " + Name(mapper.TargetAttribute)));
        }

        public SelectedSequenceMapperChangedEventHandler Listener { get { return delegate(ISequenceMapper mapper) { ui.SetSelectedSequenceMapper(Find(mapper)); }; } }
    }

    /// <summary>Shows the mappers of the selected node or link mapping in the three mapper lists.</summary>
    public class SelectionAdapter : INodeMappingSelectionListener, ILinkMappingSelectionListener, IMapperSelectionListener, IRefreshMappersListener
    {
        private readonly ICopyMapperUILogic copyMapperUILogic;
        private readonly IDefaultValueMapperUILogic defaultValueMapperUILogic;
        private readonly ISequenceMapperUILogic sequenceMapperUILogic;

        public SelectionAdapter(ICopyMapperUILogic copyMapperUILogic, IDefaultValueMapperUILogic defaultValueMapperUILogic, ISequenceMapperUILogic sequenceMapperUILogic, ISelectionManager selectionManager)
        {
            this.copyMapperUILogic = copyMapperUILogic;
            this.defaultValueMapperUILogic = defaultValueMapperUILogic;
            this.sequenceMapperUILogic = sequenceMapperUILogic;
        }

        private void Show(IEnumerable<IMapper> mappers)
        {
            List<ICopyMapper> copy = new List<ICopyMapper>();
            List<IDefaultValueMapper> defaultValue = new List<IDefaultValueMapper>();
            List<ISequenceMapper> sequence = new List<ISequenceMapper>();
            foreach (IMapper mapper in mappers)
            {
                // The first matching kind wins, and mappers of any other kind are dropped from the
                // lists.
                if (mapper is ICopyMapper) copy.Add((ICopyMapper)mapper);
                else if (mapper is IDefaultValueMapper) defaultValue.Add((IDefaultValueMapper)mapper);
                else if (mapper is ISequenceMapper) sequence.Add((ISequenceMapper)mapper);
            }
            // All three lists are reset on every call, even with empty arrays, so clearing the
            // selection empties all of them.
            copyMapperUILogic.SetMappers(copy.ToArray());
            defaultValueMapperUILogic.SetMappers(defaultValue.ToArray());
            sequenceMapperUILogic.SetMappers(sequence.ToArray());
        }

        public NodeMappingSelectionChangedEventHandler NodeMappingSelectionChangedListener { get { return delegate(INodeMapping nodeMapping) { Show(nodeMapping.Mappers); }; } }
        /// <summary>
        /// For a link selection only the link mapping's mappers are shown; the node mapping
        /// argument is not used.
        /// </summary>
        public LinkMappingSelectionChangedEventHandler LinkMappingSelectionChangedListener { get { return delegate(INodeMapping nodeMapping, INodeMapping linkMapping) { Show(linkMapping.Mappers); }; } }
        public ClearSelectionEventHandler ClearSelectionListener { get { return delegate { Show(new IMapper[0]); }; } }
        /// <summary>
        /// Lets a refresh push an arbitrary mapper set through the same split.
        /// </summary>
        public RefreshMappersEventHandler RefreshMappersHandler { get { return Show; } }

        public MapperSelectionChangedEventHandler MapperSelectionChangedListener
        {
            get
            {
                return delegate(IMapper mapper)
                {
                    // Routes an outside mapper selection to the list of its kind, which highlights
                    // the matching row.
                    if (mapper is ICopyMapper) copyMapperUILogic.Listener((ICopyMapper)mapper);
                    else if (mapper is IDefaultValueMapper) defaultValueMapperUILogic.Listener((IDefaultValueMapper)mapper);
                    else if (mapper is ISequenceMapper) sequenceMapperUILogic.Listener((ISequenceMapper)mapper);
                };
            }
        }
    }

    /// <summary>Base of the mapper editors: the edited mapper is created on ApplyChanges only when its validator accepts it.</summary>
    public abstract class MapperEditorUILogicBase
    {
        private readonly IMapperValidator validator;
        protected readonly ITranslator translator;
        protected IEditableMapper editableMapper;
        /// <summary>
        /// Starts empty so a UI index event before Open has an array to read.
        /// </summary>
        protected IAttributeDefinition[] attributes = new IAttributeDefinition[0];
        protected INodeType nodeType;

        protected MapperEditorUILogicBase(ITranslator translator, IMapperValidator validator)
        {
            this.translator = translator;
            this.validator = validator;
        }

        protected string[] Names(IAttributeDefinition[] definitions, INodeType type)
        {
            // Keeps the order of definitions, so index i chosen in the UI maps back to
            // definitions[i]; the handlers rely on this.
            return Array.ConvertAll<IAttributeDefinition, string>(definitions, delegate(IAttributeDefinition d) { return translator.GetAttributeDisplayName(d, type); });
        }

        public void ApplyChanges()
        {
            // With no editor open, apply does nothing.
            if (editableMapper == null) return;
            validator.SetMapper((IMapper)editableMapper);
            // A refused mapper leaves editableMapper open, so the user can keep editing and apply
            // again.
            if (!validator.Validate()) return;
            editableMapper.ApplyChanges();
            // Created receives the original mapper the edits were applied to, not the editable
            // wrapper; the wrapper is then released.
            Created(editableMapper.OriginalMapper);
            editableMapper = null;
        }

        public void CancelChanges()
        {
            // Cancel always drops the editable mapper, whether or not one was open.
            if (editableMapper != null) editableMapper.CancelChanges();
            editableMapper = null;
        }

        protected abstract void Created(IMapper mapper);
    }

    public class CopyMapperEditorUILogic : MapperEditorUILogicBase, ICopyMapperEditorUILogic
    {
        private readonly ICopyMapperEditorUI ui;
        private IAttributeDefinition[] sourceAttributes = new IAttributeDefinition[0];
        public event CopyMapperCreatedEventHandler OnCopyMapperCreated;

        public CopyMapperEditorUILogic(ICopyMapperEditorUI ui, ITranslator translator, IMapperValidator validator) : base(translator, validator)
        {
            this.ui = ui;
            // The index is taken as a position in sourceAttributes, the list shown in the source
            // box; the target handler uses attributes the same way.
            ui.OnChosenSourceAttributeChanged += delegate(int i) { if (editableMapper != null) ((IEditableCopyMapper)editableMapper).SourceAttribute = sourceAttributes[i]; };
            ui.OnChosenTargetAttributeChanged += delegate(int i) { if (editableMapper != null) ((IEditableCopyMapper)editableMapper).TargetAttribute = attributes[i]; };
        }

        public void Open(IEditableCopyMapper editableMapper, INodeType sourceNodeType, INodeType targetNodeType, IAttributeDefinition[] sourceAttributeDefinitions, IAttributeDefinition[] targetAttributeDefinitions)
        {
            // The arrays are replaced before the UI is filled, so incoming indexes line up with
            // the new lists.
            this.editableMapper = editableMapper;
            sourceAttributes = sourceAttributeDefinitions;
            attributes = targetAttributeDefinitions;
            ui.ClearContent();
            ui.SetSourceAttributes(Names(sourceAttributes, sourceNodeType));
            ui.SetTargetAttributes(Names(attributes, targetNodeType));
            ui.Open();
        }

        protected override void Created(IMapper mapper) { if (OnCopyMapperCreated != null) OnCopyMapperCreated((ICopyMapper)mapper); }
    }

    public class DefaultValueMapperEditorUILogic : MapperEditorUILogicBase, IDefaultValueMapperEditorUILogic
    {
        private readonly IDefaultValueMapperEditorUI ui;
        public event DefaultValueMapperCreatedEventHandler OnDefaultValueMapperCreated;

        public DefaultValueMapperEditorUILogic(IDefaultValueMapperEditorUI ui, IEditorControlFactory editorControlFactory, ITranslator translator, IMapperValidator validator) : base(translator, validator)
        {
            this.ui = ui;
            // The screen-level value change and each attribute editor's change both feed SetValue.
            ui.OnDefaultValueChanged += SetValue;
            ui.OnChosenAttributeChanged += delegate(int i)
            {
                if (editableMapper == null) return;
                ((IEditableDefaultValueMapper)editableMapper).TargetAttribute = attributes[i];
                // A new editor control is made for each attribute choice, fitted to that
                // attribute, and wired to SetValue before it is shown.
                IEditorControlUI editor = editorControlFactory.CreateEditorControl(attributes[i]);
                editor.OnDefaultValueChanged += SetValue;
                editor.Setup(attributes[i]);
                ui.SetAttributeEditor(editor);
            };
        }

        /// <summary>
        /// Ignored when no mapper is open.
        /// </summary>
        private void SetValue(object value) { if (editableMapper != null) ((IEditableDefaultValueMapper)editableMapper).DefaultValue = value; }

        public void Open(IEditableDefaultValueMapper editableMapper, INodeType targetNodeType, IAttributeDefinition[] attributes)
        {
            this.editableMapper = editableMapper;
            this.attributes = attributes;
            ui.ClearContent();
            ui.SetAttributes(Names(attributes, targetNodeType));
            ui.Open();
        }

        protected override void Created(IMapper mapper) { if (OnDefaultValueMapperCreated != null) OnDefaultValueMapperCreated((IDefaultValueMapper)mapper); }
    }

    public class SequenceMapperEditorUILogic : MapperEditorUILogicBase, ISequenceMapperEditorUILogic
    {
        private readonly ISequenceMapperEditorUI ui;
        private string[] sequences = new string[0];
        public event SequenceMapperCreatedEventHandler OnSequenceMapperCreated;

        public SequenceMapperEditorUILogic(ISequenceMapperEditorUI ui, ITranslator translator, IMapperValidator validator) : base(translator, validator)
        {
            this.ui = ui;
            ui.OnChosenAttributeChanged += delegate(int i) { if (editableMapper != null) ((IEditableSequenceMapper)editableMapper).TargetAttribute = attributes[i]; };
            // The sequence index maps into the names passed to Open, in the same order as given to
            // SetSequences.
            ui.OnChosenSequenceChanged += delegate(int i) { if (editableMapper != null) ((IEditableSequenceMapper)editableMapper).SequenceName = sequences[i]; };
        }

        public void Open(IEditableSequenceMapper editableMapper, IAttributeDefinition[] attributes, string[] sequences, INodeType targetNodeType)
        {
            this.editableMapper = editableMapper;
            this.attributes = attributes;
            this.sequences = sequences;
            ui.ClearContent();
            ui.SetAttributes(Names(attributes, targetNodeType));
            ui.SetSequences(sequences);
            ui.Open();
        }

        protected override void Created(IMapper mapper) { if (OnSequenceMapperCreated != null) OnSequenceMapperCreated((ISequenceMapper)mapper); }
    }

    public class NodeTypeAttributeDefinitionsProvider : INodeTypeAttributeDefinitionsProvider
    {
        public IAttributeDefinition[] Provide(INodeType nodeType)
        {
            List<IAttributeDefinition> definitions = new List<IAttributeDefinition>();
            // A null node type gives an empty array, so the editors get empty attribute lists.
            if (nodeType != null)
                foreach (IAttributeDefinition definition in nodeType.AttributeDefinitions)
                    definitions.Add(definition);
            return definitions.ToArray();
        }
    }

    /// <summary>Base of the mapper editing adapters: opens an editor on a new mapper for the selected node or link mapping and adds it once created.</summary>
    public abstract class MapperEditingAdapterBase : IMapperEditingAdapter
    {
        protected readonly IMappingEditorLogic mappingEditorLogic;
        private readonly global::JalvoVan.Std.Data.Interfaces.IEditable editor;
        protected readonly ISelectionManager selectionManager;
        protected readonly INodeTypeAttributeDefinitionsProvider attributesProvider;
        protected readonly IMapperFactory mapperFactory;

        protected MapperEditingAdapterBase(IMappingEditorLogic mappingEditorLogic, global::JalvoVan.Std.Data.Interfaces.IEditable editor, ISelectionManager selectionManager, INodeTypeAttributeDefinitionsProvider attributesProvider, IMapperFactory mapperFactory)
        {
            this.mappingEditorLogic = mappingEditorLogic;
            this.editor = editor;
            this.selectionManager = selectionManager;
            this.attributesProvider = attributesProvider;
            this.mapperFactory = mapperFactory;
        }

        /// <summary>
        /// A selected link mapping takes precedence over the selected node mapping.
        /// </summary>
        protected INodeMapping Edited() { return selectionManager.GetSelectedLinkMapping() ?? selectionManager.GetSelection(); }

        /// <summary>
        /// Nothing opens when neither a link nor a node mapping is selected.
        /// </summary>
        public void OpenAdditionEditor() { if (Edited() != null) Open(Edited()); }

        protected abstract void Open(INodeMapping nodeMapping);

        /// <summary>
        /// editor is the same object as the subclass's editor UI logic, passed up by each subclass
        /// constructor, so this runs its validate-then-create step.
        /// </summary>
        public void ApplyChanges() { editor.ApplyChanges(); }
        public void CancelChanges() { editor.CancelChanges(); }
    }

    public class CopyMapperEditingAdapter : MapperEditingAdapterBase
    {
        private readonly ICopyMapperEditorUILogic editorUILogic;

        public CopyMapperEditingAdapter(IMappingEditorLogic mappingEditorLogic, ICopyMapperEditorUILogic editorUILogic, ICopyMapperUILogic copyMapperUILogic, ISelectionManager selectionManager, INodeTypeAttributeDefinitionsProvider attributesProvider, IMapperFactory mapperFactory)
            : base(mappingEditorLogic, editorUILogic, selectionManager, attributesProvider, mapperFactory)
        {
            this.editorUILogic = editorUILogic;
            // A mapper the editor accepts goes straight to AddMapper; deleting from the copy list
            // goes to DeleteMapper.
            editorUILogic.OnCopyMapperCreated += mappingEditorLogic.AddMapper;
            copyMapperUILogic.OnDeleteCopyMapper += mappingEditorLogic.DeleteMapper;
        }

        protected override void Open(INodeMapping nodeMapping)
        {
            // Starts from a blank copy mapper with empty definition names; the user's choices fill
            // it through the editable wrapper.
            ICopyMapper mapper = mapperFactory.CreateCopyMapper(new CopyMapperDefinition("", ""), null, null);
            // The source box lists the node mapping's source type attributes, the target box those
            // of its target type.
            editorUILogic.Open(new EditableCopyMapper(mapper), nodeMapping.SourceNodeType, nodeMapping.TargetNodeType,
                attributesProvider.Provide(nodeMapping.SourceNodeType), attributesProvider.Provide(nodeMapping.TargetNodeType));
        }
    }

    public class DefaultValueMapperEditingAdapter : MapperEditingAdapterBase
    {
        private readonly IDefaultValueMapperEditorUILogic editorUILogic;

        public DefaultValueMapperEditingAdapter(IMappingEditorLogic mappingEditorLogic, IDefaultValueMapperEditorUILogic editorUILogic, IDefaultValueMapperUILogic defaultValueMapperUILogic, ISelectionManager selectionManager, INodeTypeAttributeDefinitionsProvider attributesProvider, IMapperFactory mapperFactory)
            : base(mappingEditorLogic, editorUILogic, selectionManager, attributesProvider, mapperFactory)
        {
            this.editorUILogic = editorUILogic;
            editorUILogic.OnDefaultValueMapperCreated += mappingEditorLogic.AddMapper;
            defaultValueMapperUILogic.OnDeleteDefaultValueMapper += mappingEditorLogic.DeleteMapper;
        }

        protected override void Open(INodeMapping nodeMapping)
        {
            // A default value mapper only needs the target side, so only target attributes are
            // offered.
            IDefaultValueMapper mapper = mapperFactory.CreateDefaultValueMapper(new DefaultValueMapperDefinition("", null), null);
            editorUILogic.Open(new EditableDefaultValueMapper(mapper), nodeMapping.TargetNodeType, attributesProvider.Provide(nodeMapping.TargetNodeType));
        }
    }

    public class SequenceMapperEditingAdapter : MapperEditingAdapterBase
    {
        private readonly ISequenceMapperEditorUILogic editorUILogic;
        private readonly ISequencesProvider sequencesProvider;

        public SequenceMapperEditingAdapter(IMappingEditorLogic mappingEditorLogic, ISequenceMapperEditorUILogic editorUILogic, ISequenceMapperUILogic sequenceMapperUILogic, ISelectionManager selectionManager, INodeTypeAttributeDefinitionsProvider attributesProvider, ISequencesProvider sequencesProvider, IMapperFactory mapperFactory)
            : base(mappingEditorLogic, editorUILogic, selectionManager, attributesProvider, mapperFactory)
        {
            this.editorUILogic = editorUILogic;
            this.sequencesProvider = sequencesProvider;
            editorUILogic.OnSequenceMapperCreated += mappingEditorLogic.AddMapper;
            sequenceMapperUILogic.OnDeleteSequenceMapper += mappingEditorLogic.DeleteMapper;
        }

        protected override void Open(INodeMapping nodeMapping)
        {
            // The sequence mapper is built with the provider's sequences, and the editor gets the
            // same sequences as strings to choose from.
            ISequenceMapper mapper = mapperFactory.CreateSequenceMapper(sequencesProvider.GetSequences(), new SequenceMapperDefinition("", ""), null);
            editorUILogic.Open(new EditableSequenceMapper(mapper), attributesProvider.Provide(nodeMapping.TargetNodeType), sequencesProvider.GetSequencesAsStringArray(), nodeMapping.TargetNodeType);
        }
    }

    /// <summary>The new mapper window: the chosen mapper type opens its editor; OK creates the mapper.</summary>
    public class CreateNewMapperEditorUILogic : ICreateNewMapperEditorUILogic
    {
        private readonly ICreateNewMapperEditorUI ui;
        private IMapperEditingAdapter current;

        public CreateNewMapperEditorUILogic(ICreateNewMapperEditorUI ui, IMapperEditingAdapter copyMapperEditingAdapter, IMapperEditingAdapter defaultValueMapperEditingAdapter, IMapperEditingAdapter sequenceMapperEditingAdapter)
        {
            this.ui = ui;
            ui.OnChosenMapperTypeChanged += delegate(Type mapperType)
            {
                // Switching mapper type cancels the editor left open by the previous choice.
                if (current != null) current.CancelChanges();
                // ISequenceMapper is checked before IDefaultValueMapper; any other type, copy or
                // not, gets the copy adapter.
                current = typeof(ISequenceMapper).IsAssignableFrom(mapperType) ? sequenceMapperEditingAdapter
                    : typeof(IDefaultValueMapper).IsAssignableFrom(mapperType) ? defaultValueMapperEditingAdapter : copyMapperEditingAdapter;
                current.OpenAdditionEditor();
            };
            // current is cleared and the window closed after the call, whatever the editor's
            // validation decided.
            ui.OnApplyChanges += delegate { if (current != null) current.ApplyChanges(); current = null; ui.CloseEditor(); };
            ui.OnCancelChanges += delegate { if (current != null) current.CancelChanges(); current = null; ui.CloseEditor(); };
        }

        public void Open()
        {
            // The copy mapper page is selected before the window opens.
            ui.SelectCopyMapperUI();
            ui.Open();
        }
    }

    /// <summary>The attribute mapping context menu's actions: add a mapper to, or delete the selected one from, the selected node mapping.</summary>
    public class AttributeMappingEditingAdapter : IAttributeMappingEditingAdapter
    {
        private readonly ICreateNewMapperEditorUILogic createNewMapperEditorUILogic;
        private readonly IMappingEditorLogic mappingEditorLogic;
        private readonly ISelectionManager selectionManager;

        public AttributeMappingEditingAdapter(ICreateNewMapperEditorUILogic createNewMapperEditorUILogic, IMappingEditorLogic mappingEditorLogic, ISelectionManager selectionManager)
        {
            this.createNewMapperEditorUILogic = createNewMapperEditorUILogic;
            this.mappingEditorLogic = mappingEditorLogic;
            this.selectionManager = selectionManager;
        }

        public void OpenEditor()
        {
            // Only a selected node mapping opens the window; a selected link alone does not pass
            // this check.
            if (selectionManager.GetSelection() != null) createNewMapperEditorUILogic.Open();
        }

        public void OpenDeletionEditor()
        {
            // Deletes the selected mapper at once, with no confirmation step.
            if (selectionManager.GetSelectedMapper() != null) mappingEditorLogic.DeleteMapper(selectionManager.GetSelectedMapper());
        }
    }
}
