/*
 * Builds the column set for a node type: GetDisplayAttributeDefinitions walks the node type's
 * attribute definitions in order, drops the service attributes, and wraps each remaining one in a
 * DisplayAttributeDefinition together with a caption and an editor. The caption comes from the
 * translator, or the raw attribute name if there is no translator; the editor comes from the
 * editors factory, or is null if there is none. Each DisplayAttributeDefinition keeps its node
 * type and attribute and exposes read-only, visibility, width and reorder settings that callers
 * may change later. IsValid hands off to an optional validator delegate. The collection keeps
 * definitions in the order they were added.
 */
using System.Collections;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Bom.UI.Logic;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.UI
{
    /// <summary>Tells whether a value may be stored in an attribute.</summary>
    public delegate bool AttributeValueValidator(object value);

    /// <summary>
    /// The columns of a node type: one display attribute definition per attribute that is not a service
    /// attribute, captioned by the translator, edited by the editor the editors factory gives.
    /// </summary>
    public class DisplayAttributeDefinitionFactory : IDisplayAttributeDefinitionFactory
    {
        /// <summary>
        /// Either dependency may be null: GetDisplayAttributesInternal then falls back to no editor
        /// and to the attribute's own name as caption.
        /// </summary>
        protected readonly IEditorsFactory editorsFactory;
        protected readonly ITranslator translator;

        public DisplayAttributeDefinitionFactory(IEditorsFactory editorsFactory, ITranslator translator)
        {
            this.editorsFactory = editorsFactory;
            this.translator = translator;
        }

        /// <summary>Primary key values may not be empty.</summary>
        protected AttributeValueValidator PrimaryKeyValidatorDelegate
        {
            // Each read returns a new lambda that rejects null and any value whose text is only
            // whitespace, so "  " gives false and "A1" gives true; derived classes can pass it to
            // the protected GetDisplayAttributesInternal.
            get { return value => value != null && value.ToString().Trim().Length > 0; }
        }

        public virtual IDisplayAttributeDefinitionCollection GetDisplayAttributeDefinitions(INodeType nodeType)
        {
            // Passes no validator, so every column built here accepts any value in IsValid.
            return GetDisplayAttributesInternal(nodeType, null, nodeType.AttributeDefinitions);
        }

        /// <summary>
        /// Builds a new collection on each call, in the enumeration order of attributeDefinitions;
        /// the one validator given is shared by every column it creates.
        /// </summary>
        protected IDisplayAttributeDefinitionCollection GetDisplayAttributesInternal(INodeType nodeType, AttributeValueValidator validator, IAttributeDefinitionCollection attributeDefinitions)
        {
            var result = new DisplayAttributeDefinitionCollection();
            // A null attribute collection yields an empty collection, never null.
            if (attributeDefinitions == null) return result;
            foreach (IAttributeDefinition attributeDefinition in attributeDefinitions)
            {
                // Service attributes get no column, so the result can hold fewer entries than the
                // node type has attributes.
                if (attributeDefinition.IsServiceAttribute) continue;
                // The translator also receives the node type, so one attribute can be captioned
                // differently per node type.
                string displayName = translator != null ? translator.GetAttributeDisplayName(attributeDefinition, nodeType) : attributeDefinition.Name;
                IEditor editor = editorsFactory != null ? editorsFactory.GetEditor(attributeDefinition) : null;
                result.Add(new DisplayAttributeDefinition(nodeType, attributeDefinition, displayName, editor, validator));
            }
            return result;
        }
    }

    /// <summary>A column for one attribute of a node type; its id is "node type.attribute".</summary>
    public class DisplayAttributeDefinition : IDisplayAttributeDefinition
    {
        private readonly INodeType nodeType;
        private readonly IAttributeDefinition attributeDefinition;
        private readonly string displayName;
        private readonly IEditor editor;
        private readonly AttributeValueValidator validator;

        public DisplayAttributeDefinition(INodeType nodeType, IAttributeDefinition attributeDefinition, string displayName, IEditor editor, AttributeValueValidator validator)
        {
            this.nodeType = nodeType;
            this.attributeDefinition = attributeDefinition;
            this.displayName = displayName;
            this.editor = editor;
            this.validator = validator;
            // These are only starting values, since all four properties have public setters:
            // read-only follows the attribute definition, the column is visible, has the
            // Width.Null width and may be reordered.
            ReadOnly = attributeDefinition.IsReadOnly;
            Visibility = new Visibility(true);
            Width = Width.Null;
            AllowReorder = true;
        }

        /// <summary>
        /// For node type "Part" and attribute "Number" the Id is "Part.Number"; without a node type
        /// it is ".Number". Row values elsewhere are keyed by this Id.
        /// </summary>
        public string Id { get { return NodeTypeName + "." + attributeDefinition.Name; } }
        public string Name { get { return attributeDefinition.Name; } }
        public string DisplayName { get { return displayName; } }
        public string DisplaySymbol { get { return string.Empty; } }
        public string NodeTypeName { get { return nodeType != null ? nodeType.Name : string.Empty; } }
        public INodeType NodeType { get { return nodeType; } }
        public IAttributeDefinition AttributeDefinition { get { return attributeDefinition; } }
        /// <summary>
        /// Read through the attribute definition each time; nothing is cached.
        /// </summary>
        public AttributeTypeEnum AttributeType { get { return attributeDefinition.AttributeType.Type; } }
        public IEditor Editor { get { return editor; } }
        public bool ReadOnly { get; set; }
        public bool AllowReorder { get; set; }
        public Visibility Visibility { get; set; }
        public Width Width { get; set; }

        /// <summary>Whether the value may be stored (always, unless a validator says otherwise).</summary>
        public bool IsValid(object value) { return validator == null || validator(value); }
    }

    /// <summary>A column for an attribute of a link type (as opposed to one of the linked part).</summary>
    public class DisplayLinkAttributeDefinition : DisplayAttributeDefinition
    {
        /// <summary>
        /// Adds no members; the link type passed in becomes NodeType, and
        /// BomEditorAttributeValueConvertor tests exactly that NodeType to read a column from the
        /// link rather than from the linked part.
        /// </summary>
        public DisplayLinkAttributeDefinition(INodeType linkType, IAttributeDefinition attributeDefinition, string displayName, IEditor editor, AttributeValueValidator validator)
            : base(linkType, attributeDefinition, displayName, editor, validator) { }
    }

    /// <summary>Display attribute definitions in column order.</summary>
    public class DisplayAttributeDefinitionCollection : IDisplayAttributeDefinitionCollection
    {
        /// <summary>
        /// An untyped list: Add only accepts IDisplayAttributeDefinition, which lets the indexer
        /// and ToArray cast without checks.
        /// </summary>
        private readonly ArrayList definitions = new ArrayList();
        public int Count { get { return definitions.Count; } }
        public IDisplayAttributeDefinition this[int index] { get { return (IDisplayAttributeDefinition)definitions[index]; } }
        public void Add(IDisplayAttributeDefinition definition) { definitions.Add(definition); }
        /// <summary>
        /// Appends in the other collection's enumeration order and keeps duplicates.
        /// </summary>
        public void AddRange(IDisplayAttributeDefinitionCollection collection) { foreach (IDisplayAttributeDefinition d in collection) definitions.Add(d); }
        /// <summary>
        /// Returns a new typed array, so changes to the array do not reach the collection.
        /// </summary>
        public IDisplayAttributeDefinition[] ToArray() { return (IDisplayAttributeDefinition[])definitions.ToArray(typeof(IDisplayAttributeDefinition)); }
        public IEnumerator GetEnumerator() { return definitions.GetEnumerator(); }
    }
}
