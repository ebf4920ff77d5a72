/*
 * Describes a kind of export tree link by its name, the attribute definitions its links carry, and
 * the node type collections allowed as parent and child. All four are fixed at construction and
 * returned as given. TreeViewExportLink reads AttributeDefinitions to build each link's attribute
 * collection.
 */
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    public class TreeViewExportLinkType : IExportTreeLinkType
    {
        private readonly string name;
        private readonly IExportAttributeDefinitionsCollection attributeDefinitions;
        private readonly IExportTreeNodeTypesCollection parentNodeTypes;
        private readonly IExportTreeNodeTypesCollection childNodeTypes;

        public TreeViewExportLinkType(string name, IExportAttributeDefinitionsCollection attributeDefinitions, IExportTreeNodeTypesCollection parentNodeTypes, IExportTreeNodeTypesCollection childNodeTypes)
        {
            this.name = name;
            this.attributeDefinitions = attributeDefinitions;
            this.parentNodeTypes = parentNodeTypes;
            this.childNodeTypes = childNodeTypes;
        }

        #region IExportTreeLinkType Members

        public string Name
        {
            get { return name; }
        }

        public IExportAttributeDefinitionsCollection AttributeDefinitions
        {
            get { return attributeDefinitions; }
        }

        /// <summary>
        /// The collection is shared, not copied, so node types added to it later are visible
        /// through this property.
        /// </summary>
        public IExportTreeNodeTypesCollection ParentNodeTypes
        {
            get { return parentNodeTypes; }
        }

        public IExportTreeNodeTypesCollection ChildNodeTypes
        {
            get { return childNodeTypes; }
        }

        #endregion
    }
}
