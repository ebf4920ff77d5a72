/*
 * Wraps another export tree node, passing its identifier, node type and attributes through
 * unchanged, and adds a PId of its own.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    using global::JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
    using System;

    internal class XmlTreeNode : IExportTreeNode
    {
        private readonly IExportTreeNode sourceTreeNode;
        /// <summary>
        /// A fresh GUID is drawn for each instance, giving "pid_" followed by a 36-character
        /// hyphenated GUID. Because of this, two wrappers of the same source node still get
        /// different PIds, and the readonly field keeps the value fixed for the wrapper's lifetime.
        /// </summary>
        private readonly string pid = string.Format("pid_{0}", Guid.NewGuid().ToString("D"));
        public XmlTreeNode(IExportTreeNode sourceTreeNode)
        {
            this.sourceTreeNode = sourceTreeNode;
        }

        public string Identifier
        {
            get
            {
                return sourceTreeNode.Identifier;
            }
        }

        public IExportTreeNodeType NodeType
        {
            get
            {
                return sourceTreeNode.NodeType;
            }
        }


        public IExportAttributesCollection Attributes
        {
            get
            {
                return sourceTreeNode.Attributes;
            }
        }

        public string PId
        {
            get
            {
                return pid;
            }
        }
    }
}
