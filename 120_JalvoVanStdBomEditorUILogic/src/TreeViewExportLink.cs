/*
 * Represents one parent-child link of the export tree, backed by a tree view node that supplies
 * the link's attribute values. The link type and the parent and child nodes are fixed at
 * construction. The attribute collection is created from the link type's definitions on first
 * access and then reused.
 */
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    public class TreeViewExportLink : IExportTreeLink
    {
        private readonly IAttributeValueConvertor attributeValueConvertor;
        private readonly ITreeViewNode treeViewNode;
        private readonly IExportTreeLinkType treeLinkType;
        private readonly IExportTreeNode parentNode;
        private readonly IExportTreeNode childNode;
        /// <summary>
        /// Stays null until Attributes is first read.
        /// </summary>
        private IExportAttributesCollection attributes;

        public TreeViewExportLink(IAttributeValueConvertor attributeValueConvertor, ITreeViewNode treeViewNode, IExportTreeLinkType treeLinkType, IExportTreeNode parentNode, IExportTreeNode childNode)
        {
            this.attributeValueConvertor = attributeValueConvertor;
            this.treeViewNode = treeViewNode;
            this.treeLinkType = treeLinkType;
            this.childNode = childNode;
            this.parentNode = parentNode;
        }

        #region IExportTreeLink Members

        public IExportTreeLinkType LinkType
        {
            get { return treeLinkType; }
        }

        public IExportAttributesCollection Attributes
        {
            get
            {
                if (attributes == null)
                {
                    // Uses the link type's definitions, so only the attributes defined for links
                    // are exposed.
                    attributes = new TreeViewExportAttributesCollection(attributeValueConvertor, treeLinkType.AttributeDefinitions, treeViewNode);
                }
                return attributes;
            }
        }

        public IExportTreeNode ParentNode
        {
            get { return parentNode; }
        }

        public IExportTreeNode ChildNode
        {
            get { return childNode; }
        }

        public ITreeViewNode TreeViewNode
        {
            get { return treeViewNode; }
        }

        #endregion
    }
}
