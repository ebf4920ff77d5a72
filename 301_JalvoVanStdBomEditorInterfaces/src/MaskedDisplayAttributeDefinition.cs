/*
 * Describes one tree column that stands for several display attribute definitions at once.
 * AddDefinitionRange appends the parts and sets the separator, and the name-like properties join
 * the parts' values with that separator. The node type comes from the first part. The column
 * counts as text with no single attribute definition behind it, and the editor given at
 * construction edits it as a whole.
 */
using System.Collections.Generic;
using global::JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using global::JalvoVan.Std.Bom.UI.Logic;
using global::JalvoVan.Std.Bom.UI.Logic.Interfaces;
using global::JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI
{
    /// <summary>
    /// One column showing several attributes joined by a separator (the key of a part, e.g. "10/7"),
    /// edited with one editor; it belongs to the node type of its first attribute.
    /// </summary>
    public class MaskedDisplayAttributeDefinition : IMaskedDisplayAttributeDefinition
    {
        private readonly IEditor editor;
        /// <summary>
        /// Kept in the order added, which is the order of the joined values and decides which part
        /// is First.
        /// </summary>
        private readonly List<IDisplayAttributeDefinition> definitions = new List<IDisplayAttributeDefinition>();
        private string separator = string.Empty;

        public MaskedDisplayAttributeDefinition(IEditor editor)
        {
            this.editor = editor;
            Visibility = new Visibility(true);
            Width = Width.Null;
            AllowReorder = true;
        }

        public void AddDefinitionRange(IDisplayAttributeDefinitionCollection collection, string separator)
        {
            // Each call replaces the separator, so after two calls the last separator joins all
            // parts, including those added earlier.
            this.separator = separator;
            foreach (IDisplayAttributeDefinition definition in collection) definitions.Add(definition);
        }

        /// <summary>
        /// A copy, so callers cannot alter the held list.
        /// </summary>
        public IDisplayAttributeDefinition[] Definitions { get { return definitions.ToArray(); } }
        public string Separator { get { return separator; } }
        private IDisplayAttributeDefinition First { get { return definitions.Count > 0 ? definitions[0] : null; } }

        /// <summary>
        /// With parts whose ids are "Number" and "Revision" and separator "/", this gives
        /// "Number/Revision"; with no parts it is the empty string.
        /// </summary>
        public string Id { get { return string.Join(separator, definitions.ConvertAll(d => d.Id).ToArray()); } }
        public string Name { get { return string.Join(separator, definitions.ConvertAll(d => d.Name).ToArray()); } }
        public string DisplayName { get { return string.Join(separator, definitions.ConvertAll(d => d.DisplayName).ToArray()); } }
        public string DisplaySymbol { get { return separator; } }
        public string NodeTypeName { get { return First != null ? First.NodeTypeName : string.Empty; } }
        public INodeType NodeType { get { return First != null ? First.NodeType : null; } }
        public IAttributeDefinition AttributeDefinition { get { return null; } }
        public AttributeTypeEnum AttributeType { get { return AttributeTypeEnum.String; } }
        public IEditor Editor { get { return editor; } }
        public bool ReadOnly { get; set; }
        public bool AllowReorder { get; set; }
        public Visibility Visibility { get; set; }
        public Width Width { get; set; }
    }
}
