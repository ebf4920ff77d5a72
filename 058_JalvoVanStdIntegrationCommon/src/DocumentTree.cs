/*
 * Extends DataTree with a link check that prunes roots and with an index of node ids by file name.
 * AddItem lets the base insert the node, then files the new id under the node's FileName in
 * commonFileNodes, which is created on first use. GetCommonFileNodes turns one file's ids back
 * into document nodes keyed by component name. ValidateNode removes a link's target from the root
 * list when a descending link reaches it.
 */
using System;
using System.Collections.Generic;
using JalvoVan.Std.Integration.Common.Diagnostics;

namespace JalvoVan.Std.Integration.Common
{
    [Serializable]
    public class DocumentTree : DataTree, IDocumentTree  
    {
        protected IDictionary<string, IList<int>> commonFileNodes;

        protected override bool ValidateNode(int source, int target, int linkid)
        {
            bool bRes = true;
            // Link ids of zero or below skip the check; either way the method returns true.
            if (linkid > 0)
            {
                IDocumentLink link = m_Links[linkid] as IDocumentLink;
                Assert.IsNotNull(link, typeof(ArgumentNullException));
                Assert.IsFalse(link.Source != source || link.Target != target, typeof(ArgumentNullException));

                List<int> rootKeys = m_Source2Target[0];
                string nodeKey = m_Id2Key[link.Target];
                // Example: a descending link to node 7, where 7 is in the root list but its key is
                // not a starting tree key, removes 7 from the roots.
                if (link.IsDescending && rootKeys.Contains(link.Target) &&
                    !StartingTreeKeys.Contains(nodeKey))
                {
                    SystemLogger.WriteDebug(string.Format(
                        "DocumentTree::ValidateNode [Deleted from roots collection: {0}]", 
                        m_Id2Key[target]));
                    rootKeys.Remove(link.Target);
                }


            }

            return bRes;
        }

        public override int AddItem(string parentKey, string nodeKey, INode node, ILink link)
        {
            int newNodeId = base.AddItem(parentKey, nodeKey, node, link);

            // A negative id from the base is returned without touching the index.
            if (newNodeId >= 0)
            {
                if (commonFileNodes == null)
                {
                    commonFileNodes = new Dictionary<string, IList<int>>();
                }
                IDocumentNode dNode = node as IDocumentNode;
                if (!commonFileNodes.ContainsKey(dNode.FileName))
                {
                    commonFileNodes[dNode.FileName] = new List<int>();
                }
                commonFileNodes[dNode.FileName].Add(newNodeId);
            }

            return newNodeId;
        }

        public IDictionary<string, IDocumentNode> GetCommonFileNodes(string fileName)
        {
            if (commonFileNodes == null)
            {
                return null;
            }

            IList<int> commonNodesIds;
            commonFileNodes.TryGetValue(fileName, out commonNodesIds);

            if (commonNodesIds == null)
            {
                return null;
            }

            IDictionary<string, IDocumentNode> res = new Dictionary<string, IDocumentNode>();
            IDocumentNode curNode; 
            foreach (int id in commonNodesIds)
            {
                curNode = m_Nodes[id] as IDocumentNode;
                if (curNode != null)
                {
                    // Two nodes of one file that share a ComponentName collapse into one entry;
                    // the later id in the list wins.
                    res[curNode.ComponentName] = curNode;
                }
            }


            return res;
        }
    }
}
