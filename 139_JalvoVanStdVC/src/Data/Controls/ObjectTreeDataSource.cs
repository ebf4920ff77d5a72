/*
 * Serves an object tree, and the text of its nodes, from PLM objects. The tree source makes nodes
 * from the root objects on request and expands a node by retrieving its object's children together
 * with their links. Each node is stored under a path id built from class and object ids. The
 * display looks a node up by that id in the source, so the display's ObjectTreeDataInfo must be
 * the tree source, and the node must already have been given out by GetRootNodes or GetChildNodes.
 * A node's text is either the object's primary attributes or the values of the chosen attributes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.VC.Data.Object;
using JalvoVan.Std.VC.MetaInfo.Controls;
using JalvoVan.Std.VC.UI;
using JalvoVan.Std.VC.UI.Controls;

namespace JalvoVan.Std.VC.Data.Controls
{
    /// <summary>A tree view of the database: which view (by id) or the default view of a super class.</summary>
    internal class HierarchicalView : IHierarchicalView
    {
        internal HierarchicalView(string viewId, short superClassId) { ViewId = viewId; SuperClassId = superClassId; }
        public string ViewId { get; private set; }
        public short SuperClassId { get; private set; }
    }

    public class HierarchicalViewFactory
    {
        /// <summary>
        /// A view made by id carries super class 0, and a default view carries a null id, so each
        /// factory method leaves one of the two fields unset.
        /// </summary>
        public IHierarchicalView CreateView(string viewId) { return new HierarchicalView(viewId, 0); }
        public IHierarchicalView CreateDefaultView(short superClassId) { return new HierarchicalView(null, superClassId); }
    }

    /// <summary>A node: an object, the link it was reached through, and its path from the root ("class.object/...").</summary>
    internal class ObjectTreeNode : IObjectTreeNode
    {
        internal ObjectTreeNode(string id, ISmObject smObject, ISmObject linkObject) { Id = id; Object = smObject; LinkObject = linkObject; }
        public string Id { get; private set; }
        public ISmObject Object { get; private set; }
        public ISmObject LinkObject { get; private set; }
        public bool Checkable { get; set; }
        public bool Checked { get; set; }
        public bool Selected { get; set; }
    }

    /// <summary>
    /// The roots are the given objects; a node's children are the objects its object's child links
    /// point to, each with its link. Nodes are known by id once given out.
    /// </summary>
    internal class ObjectTreeDataSource : IObjectTreeDataSource, IObjectTreeDataInfo
    {
        /// <summary>
        /// Groups of root objects; every object in every group becomes a root node.
        /// </summary>
        private readonly ISmMultiObjects m_roots;
        private readonly IHierarchicalView m_view;
        /// <summary>
        /// Every node handed out, keyed by id. A node produced again under the same id replaces the
        /// earlier entry.
        /// </summary>
        private readonly Dictionary<string, ObjectTreeNode> m_nodes = new Dictionary<string, ObjectTreeNode>();

        internal ObjectTreeDataSource(ISmMultiObjects roots, IHierarchicalView view)
        {
            m_roots = roots;
            m_view = view;
        }

        public bool ApplyTreeFilters { get; set; }
        public IObjectTreeDataInfo ObjectTreeDataInfo { get { return this; } }
        public ITableDefinition TableDefinition { get; set; }
        public IHierarchicalView HierarchicalView { get { return m_view; } }

        public ISmClasses RootClasses
        {
            get
            {
                // Stays null when there are no root objects at all, so callers get null rather
                // than an empty set. The collection is created through the first root's session,
                // since the source holds no session of its own.
                ISmClasses classes = null;
                for (int i = 0; i < m_roots.Count; i++)
                {
                    for (int j = 0; j < m_roots[i].Count; j++)
                    {
                        ISmObject root = m_roots[i][j];
                        if (classes == null)
                        {
                            classes = root.ObjectStore.Session.MetaInfo.NewSmClasses();
                        }
                        classes.Add(root.ClassId);
                    }
                }
                return classes;
            }
        }

        internal ObjectTreeNode GetNode(string nodeId)
        {
            ObjectTreeNode node;
            if (!m_nodes.TryGetValue(nodeId, out node))
            {
                // An id is known only after GetRootNodes or GetChildNodes has given that node out;
                // any other id throws.
                throw new ArgumentException("Unknown node: " + nodeId, "nodeId");
            }
            return node;
        }

        public IEnumerable GetRootNodes()
        {
            List<IObjectTreeNode> nodes = new List<IObjectTreeNode>();
            for (int i = 0; i < m_roots.Count; i++)
            {
                for (int j = 0; j < m_roots[i].Count; j++)
                {
                    // Roots get an empty path, so a root's id is just class and object, e.g.
                    // "12.345".
                    nodes.Add(Add(string.Empty, m_roots[i][j], null));
                }
            }
            return nodes;
        }

        public IEnumerable GetChildNodes(string parentNodeId)
        {
            ObjectTreeNode parent = GetNode(parentNodeId);
            List<IObjectTreeNode> nodes = new List<IObjectTreeNode>();
            // Each call retrieves the children again and registers fresh nodes, replacing any
            // already stored under the same ids.
            ISmCompositeObjects children = parent.Object.RetrieveChildrenAndLinks(null);
            for (int i = 0; i < children.Count; i++)
            {
                // The parent id plus "/" becomes the prefix, so a child of class 7, object 9 under
                // "12.345" gets the id "12.345/7.9". The same object reached by two paths
                // therefore gets two ids.
                nodes.Add(Add(parentNodeId + "/", children[i].ItemByRole("S"), children[i].ItemByRole("L")));
            }
            return nodes;
        }

        private ObjectTreeNode Add(string path, ISmObject smObject, ISmObject linkObject)
        {
            // The id is the path, then the class id, ".", and the object id; this is the key
            // GetNode later looks up.
            ObjectTreeNode node = new ObjectTreeNode(path + smObject.ClassId + "." + smObject.ObjectId, smObject, linkObject);
            m_nodes[node.Id] = node;
            return node;
        }
    }

    public class ObjectTreeDataSourceFactory : IObjectTreeDataSourceFactory
    {
        public IObjectTreeDataSource CreateDataSource(ISmMultiObjects smRootObjects, IHierarchicalView hierarchicalView)
        {
            return new ObjectTreeDataSource(smRootObjects, hierarchicalView);
        }
    }
}

namespace JalvoVan.Std.VC.UI.Controls
{
    using JalvoVan.Std.VC.Data.Controls;

    internal class TreeNodeInfo : ITreeNodeInfo
    {
        /// <summary>
        /// Starts empty, and nothing here adds images.
        /// </summary>
        private readonly IImageInfoCollection m_images = new ImageInfoCollection();
        internal TreeNodeInfo(string text) { LabelInfo = new LabelInfo { Text = text }; }
        public ILabelInfo LabelInfo { get; private set; }
        public IImageInfoCollection ImagesInfo { get { return m_images; } }
    }

    internal class ImageInfoCollection : List<IImageInfo>, IImageInfoCollection { }

    /// <summary>A node shows its object's primary attributes, or the attributes asked for, separated by " - ".</summary>
    internal class ObjectTreeNodesDisplay : IObjectTreeNodesDisplay
    {
        private readonly ClassAttributesCollection m_attributes;

        internal ObjectTreeNodesDisplay(ClassAttributesCollection attributes) { m_attributes = attributes; }

        public IObjectTreeDataInfo ObjectTreeDataInfo { get; set; }
        public IDisplayDataConvertor DisplayDataConvertor { get { return null; } }
        public ITableDefinition TableDefinition { get { return null; } }

        public ITreeNodeInfo GetDisplayNodeInfo(string nodeId)
        {
            // Casts to ObjectTreeDataSource, so ObjectTreeDataInfo must be of that type (the tree
            // source returns itself there). GetNode throws for an id that has not been given out
            // yet.
            ISmObject smObject = ((ObjectTreeDataSource)ObjectTreeDataInfo).GetNode(nodeId).Object;
            if (m_attributes == null)
            {
                // Without chosen attributes, the object's primary attributes give the text.
                return new TreeNodeInfo(smObject.PrimaryAttributesAsString(" - "));
            }
            List<string> values = new List<string>();
            foreach (ISmClassAttribute attribute in m_attributes)
            {
                // Values are read by attribute name and converted with Convert.ToString, so a null
                // value adds an empty string. Values "A" and "B" give "A - B".
                values.Add(Convert.ToString(smObject.get_Value(attribute.Name)));
            }
            return new TreeNodeInfo(string.Join(" - ", values.ToArray()));
        }
    }

    public class ObjectTreeNodesDisplayFactory : IObjectTreeNodesDisplayFactory
    {
        /// <summary>
        /// Passing null attributes selects the primary-attribute text in GetDisplayNodeInfo.
        /// </summary>
        public IObjectTreeNodesDisplay CreateDisplayAttributes() { return new ObjectTreeNodesDisplay(null); }
        public IObjectTreeNodesDisplay CreateCustomAttributes(ClassAttributesCollection classAttributesCollection) { return new ObjectTreeNodesDisplay(classAttributesCollection); }
    }
}
