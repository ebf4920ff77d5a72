/*
 * Stands in as a display column for a group header rather than a real attribute. It reports a
 * fixed name and id of "grouping", the group name as its display name, a text type, and no
 * attribute definition or editor. The setters for ReadOnly, Width and AllowReorder discard their
 * value, so it always reads as read-only and reorderable, with Width.Null. Only Visibility can
 * change, and it starts visible.
 */
using JalvoVan.Std.Bom.UI.Logic;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.UI
{
    public class GroupingAttributeDefinition : IDisplayAttributeDefinition
    {
        private readonly string groupName;
        private Visibility visibility;
        private bool readOnly;

        public GroupingAttributeDefinition(string groupName)
        {
            this.groupName = groupName;
            visibility = new Visibility(true);
        }

        public bool ReadOnly
        {
            get { return true; }
            set { }
        }

        public IAttributeDefinition AttributeDefinition
        {
            get { return null; }
        }

        public AttributeTypeEnum AttributeType
        {
            get { return AttributeTypeEnum.Text; }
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
            // Each read builds a new EmptyNodeType, so two reads never return the same instance.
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
