/*
 * Keeps a forest of nodes and links in flat, id-indexed form: string keys map both ways to int ids
 * from a counter, and per-parent lists record child ids and link ids. AddItem is the only way
 * entries get in; it allocates ids, records the parent-child pair and the link, and treats id 0 as
 * a pseudo-parent whose child list holds the roots, before handing the result to the subclass's
 * ValidateNode. The IFlatTree members read these maps back for traversal, and Reset clears the
 * nodes' Visited flags between walks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using JalvoVan.Std.Foundation.Common;

namespace JalvoVan.Std.Integration.Common
{
    [Serializable]
    public abstract class DataTree : IDataTree, IFlatTree
    {
        protected INodes m_Nodes;
        protected ILinks m_Links;
        protected IDictionary<string, int> m_Key2Id;
        protected IDictionary<int, string> m_Id2Key;

        /// <summary>
        /// Child ids per parent id; entry 0 is reserved for the root list, which is why real ids
        /// start at 1.
        /// </summary>
        protected IDictionary<int, List<int>> m_Source2Target;
        
        protected IDictionary<int, List<int>> m_Source2Link;
        /// <summary>
        /// One counter serves both node ids and link ids, so each value it hands out is used at
        /// most once until Clear resets it to 1.
        /// </summary>
        private int m_ind = 1;
        private IList<string> startingTreeKeys;

        #region Constructors and dtor

        public DataTree()
            : this(null, null)
        {

        }

        public DataTree(INodes nodes, ILinks links)
        {
            m_Nodes = (nodes != null ? nodes : new Nodes());
            m_Links = (links != null ? links : new Links());
            m_Key2Id = new Dictionary<string, int>();
            m_Id2Key = new Dictionary<int, string>();
            m_Source2Target = new Dictionary<int, List<int>>();
            m_Source2Link = new Dictionary<int, List<int>>();
            startingTreeKeys = new List<string>();
            m_ind = 1;
        }

        #endregion


        #region Auxiliary methods

        /// <summary>
        /// Empties every map and resets the id counter, but leaves startingTreeKeys as it is.
        /// </summary>
        private void Clear()
        {
            m_Nodes.Clear();
            m_Links.Clear();
            m_Key2Id.Clear();
            m_Id2Key.Clear();
            m_Source2Target.Clear();
            m_Source2Link.Clear();
            m_ind = 1;
        }

        /// <summary>
        /// Called last by AddItem with the parent id (0 for a root), the node id and the link id (0
        /// when no link was stored); returning false makes AddItem return -1, but the entries
        /// already added stay in place.
        /// </summary>
        protected abstract bool ValidateNode(int source, int target, int linkid);

        /// <summary>
        /// Appends target to source's child list, creating the list on first use; returns false and
        /// changes nothing when the pair is already recorded, so repeated calls never duplicate a
        /// child.
        /// </summary>
        private bool LinkSource2Target(int source, int target)
        {
            List<int> l = null;
            bool override_ = false;
            if (m_Source2Target.ContainsKey(source))
            {
                l = m_Source2Target[source];
                if (l.Contains(target))
                    return false;
                override_ = true;
            }

            if (l == null)
                l = new List<int>();

            l.Add(target);

            if (override_)
                m_Source2Target[source] = l;
            else
                m_Source2Target.Add(source, l);

            return true;
        }

        private bool LinkSource2Link(int source, int linkid)
        {
            List<int> l = null;
            bool override_ = false;
            if (m_Source2Link.ContainsKey(source))
            {
                l = m_Source2Link[source];
                if (l.Contains(linkid))
                    return false;
                override_ = true;
            }

            if (l == null)
                l = new List<int>();

            l.Add(linkid);

            if (override_)
                m_Source2Link[source] = l;
            else
                m_Source2Link.Add(source, l);
            return true;
        }

        /// <summary>
        /// Lists rootId under pseudo-parent 0; the log line reads m_Id2Key, so the id must already
        /// be mapped, which AddItem ensures.
        /// </summary>
        private bool AddRoot(int rootId)
        {
            SystemLogger.WriteDebug(String.Format("DataTree::AddRoot [Root: {0}]", m_Id2Key[rootId]));
            return LinkSource2Target(0, rootId);
        }
        #endregion

        #region Implements IFlatTree

        INodes IFlatTree.Nodes
        {
            get
            {
                return m_Nodes;
            }
        }

        ILinks IFlatTree.Links
        {
            get
            {
                return m_Links;
            }
        }

        void IFlatTree.Reset()
        {
            foreach (KeyValuePair<int, INode> node in m_Nodes)
            {
                node.Value.Visited = false;
            }
        }
        int[] IFlatTree.Roots
        {
            get
            {
                // On a tree where nothing has been added, there is no entry 0 and this lookup
                // throws KeyNotFoundException; IsRoot below behaves the same way.
                List<int> roots = m_Source2Target[0];
                return roots.ToArray();
            }
        }

        bool IFlatTree.IsRoot(int source)
        {
            List<int> roots = m_Source2Target[0];

            if (roots.Contains(source))
                return true;

            return false;
        }

        string IFlatTree.GetNodeKey(int source)
        {
            if (!m_Id2Key.ContainsKey(source) )
                return null;

            return m_Id2Key[source];
        }

        /// <summary>
        /// Returns the ids of links stored with source as parent, or null when none were recorded,
        /// for example for a leaf.
        /// </summary>
        public int[] GetLinks(int source)
        {
            if (m_Source2Link.ContainsKey(source))
            {
                List<int> links = m_Source2Link[source];

                if (links != null)
                {
                    SystemLogger.WriteSeparatorLine();
                    SystemLogger.WriteDebug(String.Format("DataTree::GetLinks number of links for source: {0} - {1}]", m_Id2Key[source], links.Count));
                    SystemLogger.WriteSeparatorLine();
                    return links.ToArray();
                }
            }

            return null;

        }

        /// <summary>
        /// Returns a copy of source's child ids, or null when source has no children.
        /// </summary>
        int[] IFlatTree.this[int source]
        {
            get
            {
                if (m_Source2Target.ContainsKey(source))
                {
                    List<int> children = m_Source2Target[source];

                    if (children != null)
                    {
                        SystemLogger.WriteSeparatorLine();
                        SystemLogger.WriteDebug(String.Format("DataTree::indexer number of children for source: {0} - {1}]", m_Id2Key[source], children.Count));
                        SystemLogger.WriteSeparatorLine();
                        return children.ToArray();
                    }


                }
                return null;
            }
        }

        #endregion

        #region IDataTree Members

        public IList<string> StartingTreeKeys
        {
            get { return startingTreeKeys; }
        }
        int IDataTree.GetNodeId(string key)
        {
            if(!m_Key2Id.ContainsKey(key))
                return -1;

            return m_Key2Id[key];
        }

        public int AddItem(string nodeKey, INode node)
        {
            return AddItem(null, nodeKey, node, null);
        }

        /// <summary>
        /// Worked example on an empty tree: AddItem("A", a) gives A id 1, lists it as a root, runs
        /// ValidateNode(0, 1, 0) and returns 1. AddItem("A", "B", b, l) then gives B id 2, sets
        /// l.Source to 1 and l.Target to 2, stores l as link 3, records 1 -&gt; [2] and 1 -&gt;
        /// [3], and returns 2. A parentKey that is null or unknown makes the node a root.
        /// </summary>
        public virtual int AddItem(string parentKey, string nodeKey, INode node, ILink link)
        {
            int sourceId = 0;
            int targetId;
            bool nodeAdded = false;
            int linkId;

            if (node == null || nodeKey == null || nodeKey.Length == 0)
                return -1;

            // A link object may be stored only once.
            if (link != null && m_Links.ContainsInstance(link))
                return -1;

            // A new key gets the next counter value that is not already a key in m_Nodes, which
            // matters when the constructor received a non-empty collection; a node object already
            // stored under another key is refused.
            if (!m_Key2Id.ContainsKey(nodeKey))
            {
                if (m_Nodes.ContainsInstance(node))
                    return -1;

                // no corresponding Id ==> add accordingly
                for (targetId = m_ind++; m_Nodes.ContainsKey(targetId); targetId = m_ind++) ;
                m_Nodes.Add(targetId, node);
                m_Key2Id[nodeKey] = targetId;
                m_Id2Key[targetId] = nodeKey;
                nodeAdded = true;
            }
            else
            {
                targetId = m_Key2Id[nodeKey];
            }

            if (parentKey != null && m_Key2Id.ContainsKey(parentKey))
            {
                sourceId = m_Key2Id[parentKey];
            }

            // Parentless nodes and any key seen before are listed under 0; LinkSource2Target
            // ignores an id that is already in that list.
            if (sourceId == 0 || !nodeAdded)
            {
                AddRoot(targetId);
            }

            linkId = 0;
            // A link is stored only when a known parent exists and a link object was given;
            // without these, no parent-child pair is recorded either.
            if (sourceId > 0 && targetId > 0 && link != null)
            {
                link.Source = sourceId;
                link.Target = targetId;
                for (linkId = m_ind++; m_Links.ContainsKey(linkId); linkId = m_ind++) ;
                m_Links.Add(linkId, link);

                if (!LinkSource2Link(sourceId, linkId))
                    return -1;

                LinkSource2Target(sourceId, targetId);

                SystemLogger.WriteDebug(String.Format("DataTree::AddItem [ParentKey: {0}] [NodeKey: {1}] ", parentKey, nodeKey));
            }

            if (!ValidateNode(sourceId, targetId, linkId))
                return -1;

            return targetId;
        }

        void IDataTree.Clear()
        {
            Clear();
        }

        bool IDataTree.Contains(string nodeKey)
        {
            return m_Key2Id.ContainsKey(nodeKey);
        }

        public INode this[string key]
        {
            get
            {
                if (!m_Key2Id.ContainsKey(key))
                    return null;

                int intKey = m_Key2Id[key];
                if (!m_Nodes.ContainsKey(intKey))
                {
                    IndexOutOfRangeException exception = new IndexOutOfRangeException();
                    SystemLogger.WriteError(String.Format("DataTree::indexer [Thrown Error - {0}]", exception.Message));
                    throw exception;
                }

                return m_Nodes[intKey];
            }
        }

        #endregion
    }
}
