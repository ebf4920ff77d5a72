/*
 * Describes the single column of a grouping row in a one-dimensional view: read-only,
 * string-typed, with the fixed name and id "grouping" and the group name as its display name. It
 * has no attribute definition, editor or node type name behind it, and only Visibility keeps a
 * value that is set on it.
 */
using JalvoVan.Std.Bom.UI;
using JalvoVan.Std.Bom.UI.Interfaces;
using JalvoVan.Std.Bom.UI.Logic;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    /// <summary>
    /// This attribute definition is used to describe a one-dimensional grouping node row.
    /// </summary>
    public class GroupingAttributeDefinition : IDisplayAttributeDefinition
    {
        private string groupName;
        private Visibility visibility;

        /// <param name="groupName">Grouping node name.</param>
        public GroupingAttributeDefinition(string groupName)
        {
            this.groupName = groupName;
            // Visible by default; Visibility is the one property whose setter stores the new
            // value.
            this.visibility = new Visibility(true);
        }

        public bool ReadOnly
        {
            get { return true; }
        }

        public IAttributeDefinition AttributeDefinition
        {
            // There is no data attribute behind a grouping row, so this returns null, as Editor
            // does.
            get { return null; }
        }

        public AttributeTypeEnum AttributeType
        {
            get { return AttributeTypeEnum.String; }
        }

        public string Name
        {
            get { return "grouping"; }
        }

        public string DisplayName
        {
            get { return groupName; }
        }

        public string NodeTypeName
        {
            get { return string.Empty; }
        }

        public INodeType NodeType
        {
            // A new EmptyNodeType is created on every read, so two reads give different instances.
            get { return new EmptyNodeType(); }
        }

        public IEditor Editor
        {
            get { return null; }
        }

        public string Id
        {
            get { return "grouping"; }
        }

        public Visibility Visibility
        {
            get { return visibility; }
            set { visibility = value; }
        }

        public Width Width
        {
            get { return Width.Null; }
            // The value is discarded; Width always reads as Width.Null, just as AllowReorder below
            // always reads true whatever is set.
            set { }
        }

        public bool AllowReorder
        {
            get { return true; }
            set { }
        }

        public string DisplaySymbol
        {
            get { return string.Empty; }
        }
    }
}
