/*
 * Represents one tree view node as an export tree node of a given type. Its identifier is read
 * from the primary attribute once, at construction. Its attribute collection is created from the
 * node type's definitions on first access and then reused. Equality compares the underlying tree
 * view nodes, so two wrappers of the same node are equal.
 */
using System;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.UI.Logic;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    public class TreeViewExportNode : IExportTreeNode
    {
        private readonly ITreeViewNode treeViewNode;
        private readonly object primaryId;
        private IExportAttributesCollection attributes;
        private readonly IAttributeValueConvertor attributeValueConvertor;
        private readonly IExportTreeNodeType treeNodeType;

        public TreeViewExportNode(IAttributeValueConvertor attributeValueConvertor, IExportTreeNodeType treeNodeType, ITreeViewNode treeViewNode, string primaryAttributeId)
        {
            this.attributeValueConvertor = attributeValueConvertor;
            this.treeNodeType = treeNodeType;
            this.treeViewNode = treeViewNode;
            // Read once; later changes to the primary attribute do not change Identifier.
            primaryId = treeViewNode.DisplayNode.DisplayAttributes[primaryAttributeId];
        }

        #region IExportTreeNode Members

        public string Identifier
        {
            // Returns an empty string if the primary attribute had no value.
            get { return primaryId == null ? string.Empty : primaryId.ToString(); }
        }

        public IExportTreeNodeType NodeType
        {
            get { return treeNodeType; }
        }

        public IExportAttributesCollection Attributes
        {
            get
            {
                if (attributes == null)
                {
                    // Created on first read, so nodes whose attributes are never read build no
                    // collection.
                    attributes = new TreeViewExportAttributesCollection(attributeValueConvertor, treeNodeType.AttributeDefinitions, treeViewNode);
                }

                return attributes;
            }
        }

        public ITreeViewNode TreeViewNode
        {
            get { return treeViewNode; }
        }

        #endregion

        public override bool Equals(object obj)
        {
            // obj must be a TreeViewExportNode; any other type makes the cast throw
            // InvalidCastException.
            TreeViewExportNode node = (TreeViewExportNode)obj;
            return treeViewNode.Equals(node.treeViewNode);
        }
    }
}
