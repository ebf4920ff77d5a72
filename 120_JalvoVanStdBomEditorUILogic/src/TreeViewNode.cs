namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    using System;
    using global::JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
    using global::JalvoVan.Std.Bom.UI.Logic;
    using global::JalvoVan.Std.Bom.UI.Logic.Interfaces;

    /// <summary>
    /// Represents the abstract node that wraps a DisplayNode instance.
    /// </summary>
    public class TreeViewNode : ITreeViewNode
    {
        /// <summary>
        /// A TreeViewNode.NULL object.
        /// To avoid from nullReferenceException. 
        /// </summary>
        public static TreeViewNode Null = new TreeViewNode();

        /// <summary>
        /// Field that Holds an object attached to the node.
        /// </summary>
        private object tag;

        /// <summary>
        /// The icon that represents the node state.
        /// </summary>
        private IIcon stateIcon;

        /// <summary>
        /// The icon that represents the node class.
        /// </summary>
        private IIcon classIcon;

        /// <summary>
        /// Holds the index of the tree node.
        /// </summary>
        private int index = -1;

        /// <summary>
        /// Holds the DisplayNode that the TreeNodeManager represent.
        /// </summary>
        private readonly IDisplayNode displayNode;

        /// <summary>
        /// Unique ID of a node. Can be used as a primary key.
        /// </summary>
        private string uniqueID;

        /// <summary>
        /// Full path of the node. Used to insure node uniqueness.
        /// </summary>
        private string parentPath;

        /// <summary>
        /// Indicates whethers a node is expanded.
        /// </summary>
        private bool expanded;

        /// <summary>
        /// Indicates whethers a node was expanded.
        /// </summary>
        private bool wasExpanded;

        /// <summary>
        /// Prevents the user from creating a "NULL" instance of the Node.
        /// by default - create an Empty Node.
        /// </summary>
        private TreeViewNode()
        {
            // init the Icons.
            stateIcon = new NullIcon();
            // Icons start as NullIcon so the shared Null node and unset icons never hand callers a
            // null reference.
            classIcon = new NullIcon();

            // Empty strings rather than null let Path, Equals and GetHashCode work on the Null
            // node without checks.
            parentPath = string.Empty;
            uniqueID = string.Empty;
            expanded = false;
            wasExpanded = false;
        }

        /// <summary>
        /// Initializes a new instance of the TreeViewNode class.
        /// </summary>
        /// <param name="displayNode">A display node.</param>
        /// <param name="stateIcon">Node state icon.</param>
        /// <param name="classIcon">Node class icon.</param>
        /// <param name="path">The node full path.</param>
        public TreeViewNode(IDisplayNode displayNode, IIcon stateIcon, IIcon classIcon, string path)
            : this()
        {
            this.displayNode = displayNode;
            this.stateIcon = stateIcon;
            this.classIcon = classIcon;

            // An empty definitions array leaves uniqueID empty instead of indexing out of range.
            if (displayNode.DisplayAttributeDefinitions.Length > 0)
            {
                // The first attribute definition is taken as the id source; a null value leaves
                // uniqueID empty, so such nodes compare only by parentPath.
                object id = displayNode.DisplayAttributes[displayNode.DisplayAttributeDefinitions[0].Id];
                if (id != null)
                {
                    uniqueID = id.ToString();
                }
            }

            // build the path.
            if (path != string.Empty)
            {
                // Only nodes given a non-empty path get a parentPath; the hash of the display node
                // is appended so two children with the same id under one parent stay distinct,
                // e.g. path "A12" plus hash 345 gives "A12345".
                parentPath = path + displayNode.GetHashCode().ToString();
            }
        }

        /// <summary>
        /// Gets the node's UniqueID.
        /// </summary>
        public string UniqueID
        {
            get
            {
                return uniqueID;
            }
        }

        /// <summary>
        /// Overrides the Equals method.
        /// </summary>
        /// <param name="obj">Instance of object.</param>
        /// <returns>A boolean value.</returns>
        public override bool Equals(object obj)
        {
            if (!(obj is TreeViewNode))
            {
                return false;
            }

            TreeViewNode treeNode = (TreeViewNode)obj;
            // Equality is by Path alone, so two nodes wrapping different display nodes but with
            // the same parentPath and id are equal, and two Null-like nodes with empty path and id
            // are always equal.
            return this.Path.Equals(treeNode.Path);
        }

        /// <summary>
        /// Overrides the method GetHashCode.
        /// </summary>
        /// <returns>An int value.</returns>
        public override int GetHashCode()
        {
            // Kept consistent with Equals so nodes can serve as dictionary or set keys; Path must
            // not change while a node is stored as a key, yet uniqueID and parentPath are fixed
            // after construction.
            return this.Path.GetHashCode();
        }

        /// <summary>
        /// Gets or sets an object that will be attached to the tree maintaining mechanism.
        /// </summary>
        public object Tag
        {
            get
            {
                return tag;
            }

            set
            {
                tag = value;
            }
        }

        /// <summary>
        /// Gets or sets the icon that represent the node status.
        /// </summary>
        public IIcon StateIcon
        {
            get
            {
                return stateIcon;
            }

            set
            {
                stateIcon = value;
            }
        }

        /// <summary>
        /// Gets or sets the icon that represent the node class.
        /// </summary>
        public IIcon ClassIcon
        {
            get
            {
                return classIcon;
            }

            set
            {
                classIcon = value;
            }
        }

        /// <summary>
        /// Gets or sets the index.
        /// </summary>
        public int Index
        {
            get
            {
                return index;
            }

            set
            {
                index = value;
            }
        }

        /// <summary>
        /// Gets the full path of the node.
        /// </summary>
        public string Path
        {
            get
            {
                // Path is built on each call from the fixed parent path and the id, e.g.
                // parentPath "A12345" with id "7" gives "A123457".
                return parentPath + this.UniqueID;
            }
        }

        /// <summary>
        /// Gets the internal IDisplayNode     
        /// </summary>
        public IDisplayNode DisplayNode
        {
            get
            {
                return displayNode;
            }
        }

        /// <summary>
        /// Gets or sets a value indicting  whether a nodes is expanded.
        /// </summary>
        public bool Expanded
        {
            get
            {
                return expanded;
            }

            set
            {
                expanded = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicting whether a nodes was expanded.
        /// </summary>
        public bool WasExpanded
        {
            get
            {
                return wasExpanded;
            }

            set
            {
                wasExpanded = value;
            }
        }     
    }
}
