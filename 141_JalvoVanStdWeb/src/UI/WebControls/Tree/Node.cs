/*
 * Represents one tree node as a view over a DataRow, reading and writing the ID, Text, Data,
 * Checked, NavigateUrl, Images and ParentID columns directly and calling AcceptChanges after most
 * writes. The owning Tree is held only through a weak reference, and the Checked state is kept in
 * step with the tree's selection through IsSelected and SetSelectedNode. Child nodes and images
 * are created lazily on first access. For serialization, GetObjectData stores the children, the
 * images and the expanded and deleted flags under keys prefixed by the node id, and the matching
 * constructor reads them back after finding its row by ID in the "MainTable" table. Clone rebuilds
 * a node and its whole subtree on a new row and tree.
 */
using System;
using System.Data;
using System.Design;
using System.ComponentModel;
using System.Security.Permissions;
using System.Windows.Forms.Design;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.Serialization;

namespace JalvoVan.Std.Web.UI.WebControls.Tree
{
    /// <summary>
    /// Represents a node in a <see cref="Tree"/>.
    /// </summary>
    [Serializable()]
    internal class Node : INode, ISerializable
    {
        #region Constructor

        /// <summary>
        /// Initializes a new Node, given a DataRow.
        /// </summary>
        internal Node(DataRow row, Tree tree)
        {
            // The tree is held weakly, so a node does not keep its tree alive, and the Tree
            // property can return null once the target has been collected.
            treeWeakReference = new WeakReference(tree, false);
            // The ID column must hold a string; any other type makes this cast throw
            // InvalidCastException.
            id = (string)row["ID"];
            this.row = row;
            parentNode = null;
            parentNodes = null;
            nodes = null;
            // The checked flag is taken from the tree's selection registry. AcceptChanges then
            // leaves the row in the Unchanged state, so this setup is not recorded as a pending
            // edit.
            this.row["Checked"] = tree.IsSelected(id);
            this.row.AcceptChanges();
            isExpanded = false;
            isDeleted = false;
        }

        public Node(SerializationInfo info, StreamingContext context)
        {
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="Node"/>.
        /// </summary>
        public Node(NodeCollection parentNodes, INode parentNode, Tree tree, DataSet dataSource, string id, SerializationInfo info)
        {
            this.id = id;
            this.parentNode = parentNode;
            this.parentNodes = parentNodes;
            treeWeakReference = new WeakReference(tree, false);
            // Keys are scoped per node, so id "n5" reads "n5.isExpanded" and "n5.isDeleted", the
            // same keys GetObjectData writes.
            string rowPrefix = id + ".";
            string filter = "ID" + "='" + id + "'";

            // The filter takes the form ID='n5' and the first matching row is used. If no row
            // matches, indexing the empty array throws IndexOutOfRangeException.
            row = dataSource.Tables["MainTable"].Select(filter)[0];

            isExpanded = info.GetBoolean(rowPrefix + "isExpanded");
            isDeleted = info.GetBoolean(rowPrefix + "isDeleted");
            // Images and children rebuild themselves from their own entries in the same
            // SerializationInfo, which GetObjectData wrote for this node.
            images = new ImagesStringCollection(this, info);


            nodes = new NodeCollection(this, tree, dataSource , "MainTable", info);

        }




        #endregion

        #region Protected Methods


        /// <summary>
        /// Checks all the children
        /// </summary>
        protected void CheckChildren()
        {
            // Only direct children are set. Each assignment goes through the child's Checked
            // setter, which also updates the tree's selection.
            foreach (INode node in Children)
            {
                node.Checked = true;
            }
        }

        /// <summary>
        /// Unchecks all the children.
        /// </summary>
        protected void UnCheckChildren()
        {
            foreach (INode node in Children)
            {
                node.Checked = false;
            }

        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The data attached to this node.
        /// </summary>
        [NotifyParentProperty(true)]
        [Description("The data attached to this node.")]
        [Bindable(true)]
        public String Data
        {
            get
            {
                return Convert.ToString(row["Data"]);
            }
            set
            {
                row["Data"] = value;
                // Committing right away keeps the row Unchanged, the same pattern the other column
                // setters follow.
                row.AcceptChanges();
            }
        }

        /// <summary>
        /// Text to be displayed.
        /// </summary>
        [Description("Text to be displayed.")]
        [NotifyParentProperty(true)]
        public String Text
        {
            get { return Convert.ToString(row["Text"]); }
            set
            {
                row["Text"] = value;
                row.AcceptChanges();
            }
        }

        /// <summary>
        /// Indicates whether or not the node is checked.
        /// </summary>
        [Description("Indicates whether or not the node is checked.")]
        [NotifyParentProperty(true)]
        public bool Checked
        {
            get
            {
                return Convert.ToBoolean(row["Checked"]);
            }
            set
            {
                row["Checked"] = value;
                row.AcceptChanges();
                // The selection change is written twice, once to the row and once to the tree's
                // registry keyed by Id, so both hold the same value.
                this.Tree.SetSelectedNode(this.Id, value);
            }
        }

        /// <summary>
        /// The Url to navigate to.
        /// </summary>
        [Category("Navigation")]
        [NotifyParentProperty(true)]
        [Description("The Url to navigate to.")]
        public String NavigateUrl
        {
            get
            {
                // A database null in the column reads back as an empty string instead of throwing
                // in the conversion.
                if (DBNull.Value.Equals(row["NavigateUrl"]))
                {
                    return String.Empty;
                }
                else
                {
                    return Convert.ToString(row["NavigateUrl"]);
                }
            }
            set
            {
                row["NavigateUrl"] = value;
                row.AcceptChanges();
            }
        }







        /// <summary>
        /// Gets the parent node.
        /// </summary>
        [Browsable(false)]
        public INode ParentNode
        {
            get { return parentNode; }
        }

        /// <summary>
        /// Gets the next sibling.
        /// </summary>
        [Browsable(false)]
        public INode NextSibling
        {
            get
            {
                // Position is looked up in the collection that holds this node.
                int index = parentNodes.IndexOf(this);
                // The last node has no next sibling. For example, with Count 3 and index 2, 2 >= 2
                // returns null.
                if (index >= (this.parentNodes.Count - 1))
                {
                    return null;
                }
                else
                {
                    return this.parentNodes[index + 1];
                }
            }
        }

        /// <summary>
        /// Gets the previous sibling. 
        /// </summary>
        [Browsable(false)]
        public INode PrevSibling
        {
            get
            {
                int index = parentNodes.IndexOf(this);
                // The first node in the parent collection has no previous sibling.
                if (index == 0)
                {
                    return null;
                }
                else
                {
                    return this.parentNodes[index - 1];
                }
            }
        }

        /// <summary>
        /// Gets a collection of the node's children.
        /// </summary>
        [Browsable(false)]
        public INodeCollection Children
        {


            get
            {
                // Children are created on first access from this row's table, using the tree
                // fetched from the weak reference at that moment.
                if (this.nodes == null)
                {
                    Tree tree = this.treeWeakReference.Target as Tree;
                    nodes = new NodeCollection(this, row.Table, tree);
                }
                return nodes;
            }
        }

        /// <summary>
        /// Images to display near the node.
        /// </summary>
        [Description("Images to display near the node.")]
        [NotifyParentProperty(true)]
        public IList Images
        {
            get
            {
                if (images == null)
                {
                    images = new ImagesStringCollection(this);
                }
                return images;
            }
        }

        #endregion

        #region Public Methods


        /// <summary>
        /// Deletes the node.
        /// </summary>
        public void Delete()
        {
            this.isDeleted = true;
            // Each pass takes the first child. A child still attached to a tree deletes its own
            // subtree, and the child is then removed from this collection so that Count falls and
            // the loop ends.
            while (this.Children.Count > 0)
            {
                INode childNode = this.Children[0];

                if (childNode.Tree != null)
                {
                    childNode.Delete();
                }
                this.nodes.Remove(childNode);

            }
            // The node is removed from the tree's registry before the row is deleted, while both
            // the row and the tree reference are still available.
            Tree tree = this.treeWeakReference.Target as Tree;
            tree.RemoveNodeFromRegistry(this);

            DataTable table = this.row.Table;
            row.Delete();

            // AcceptChanges on the table commits the deletion, so the row is removed rather than
            // left in the Deleted state.
            table.AcceptChanges();

            // After this point the row is null, so Data, Text, Checked, NavigateUrl and
            // GetFilterForNode throw NullReferenceException on this node.
            this.row = null;

            this.treeWeakReference = null;

            this.ParentNodes.Remove(this);
        }

        /// <summary>
        /// Expands the Node.
        /// </summary>
        public void Expand()
        {
            isExpanded = true;
        }

        /// <summary>
        /// Collapse the node.
        /// </summary>
        public void Collapse()
        {
            isExpanded = false;
        }

        /// <summary>
        /// Sets the checked status of the subtree, including the current node.
        /// </summary>
        public void CheckSubTree()
        {
            // Checks the direct children and then recurses, so every descendant is checked by its
            // parent. This node's own Checked value is left as it was.
            CheckChildren();
            foreach (INode node in this.Children)
            {
                node.CheckSubTree();
            }
        }

        /// <summary>
        /// Sets the unchecked status of the subtree, including the current node.
        /// </summary>
        public void UnCheckSubTree()
        {
            // Mirrors CheckSubTree: clears the direct children, then recurses into each child.
            UnCheckChildren();
            foreach (INode node in this.Children)
            {
                node.UnCheckSubTree();
            }
        }

        /// <summary>
        /// The node id.
        /// </summary>
        [Browsable(false)]
        public String Id
        {
            get
            {
                return id;
            }
        }

        /// <summary>
        /// Wheter the node is expanded.
        /// </summary>
        [Browsable(false)]
        public bool IsExpanded
        {
            get
            {
                return isExpanded;
            }
        }


        /// <summary>
        /// Whether the node was deleted
        /// </summary>
        [Browsable(false)]
        public bool IsDeleted
        {
            get
            {
                return isDeleted;
            }
        }


        /// <summary>
        /// Get the parent tree
        /// </summary>
        [Browsable(false)]
        public Tree Tree
        {
            get
            {
                return (Tree)(treeWeakReference.Target);

            }
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// This overload also writes the parent's Id into the row's ParentID column.
        /// </summary>
        internal void SetParentNode(INode parentNode)
        {
            SetParentNode(parentNode, true);
        }

        /// <summary>
        /// The collection that contains this node, used for sibling lookup and for removing the
        /// node in Delete.
        /// </summary>
        internal NodeCollection ParentNodes
        {
            get
            {
                return parentNodes;
            }
            set
            {
                parentNodes = value;
            }
        }

        /// <summary>
        /// Builds one 16x16 IMG tag per non-empty URL and concatenates them. For example, ["a.gif",
        /// ""] gives a single tag with src a.gif. The result is stored in the Images column.
        /// </summary>
        internal void SetImageUrls(IList imageUrls)
        {
            string imagesString = string.Empty;
            // add the images
            foreach (string imageUrl in imageUrls)
            {
                if (!string.Empty.Equals(imageUrl))
                {
                    imagesString += "<IMG border=\"0\" alt=\"\" height=16 width=16 src=\"" + imageUrl + "\"/>";
                }
            }

            row["Images"] = imagesString;
        }


        #region Implementation of ISerializable

        /// <summary>
        /// Reading Children and Images here creates them if they do not exist yet, so every node
        /// always writes entries for both.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            ((NodeCollection)this.Children).GetObjectData(info, context);
            (this.Images as ImagesStringCollection).GetObjectData(info, context);

            string rowPrefix = id + ".";
            info.AddValue(rowPrefix + "isExpanded", isExpanded);
            info.AddValue(rowPrefix + "isDeleted", isDeleted);
        }

        #endregion

        #region Implementation of ICloneable

        /// <summary>
        /// The copy is built from newRow, so its ID, Text, Checked and other column values come
        /// from that row, while its flags, images and children are copied from this node.
        /// </summary>
        internal Node Clone(DataRow newRow, Tree tree, Node newParentNode, NodeCollection newParentNodes)
        {
            Node newNode = new Node(newRow, tree);
            // Passing false keeps the ParentID already present in newRow instead of overwriting
            // it.
            newNode.SetParentNode(newParentNode, false);
            newNode.ParentNodes = newParentNodes;
            newNode.SetIsExpanded(this.IsExpanded);
            newNode.SetIsDeleted(this.IsDeleted);
            ImagesStringCollection newImages = ((ImagesStringCollection)this.Images).Clone(newNode);
            newNode.SetImages(newImages);
            // Children are cloned recursively against the new row's table and tree, which copies
            // the whole subtree.
            newNode.SetChildren(((NodeCollection)this.Children).Clone(newNode, newRow.Table, tree));
            return newNode;
        }

        #endregion

        /// <summary>
        /// When setDataRowValues is true, ParentID becomes the parent's Id, or an empty string for
        /// a root node, and the change is committed at once.
        /// </summary>
        internal void SetParentNode(INode parentNode, bool setDataRowValues)
        {
            this.parentNode = parentNode;

            if (setDataRowValues)
            {
                if (parentNode != null)
                {
                    this.row["ParentID"] = parentNode.Id;
                    this.row.AcceptChanges();
                }
                else
                {
                    this.row["ParentID"] = string.Empty;
                    this.row.AcceptChanges();
                }
            }
        }

        internal void SetIsExpanded(bool isExpanded)
        {
            this.isExpanded = isExpanded;
        }

        internal void SetIsDeleted(bool isDeleted)
        {
            this.isDeleted = isDeleted;
        }

        internal void SetImages(ImagesStringCollection images)
        {
            this.images = images;
        }


        internal void SetChildren(NodeCollection nodes)
        {
            this.nodes = nodes;
        }

        /// <summary>
        /// Produces the same ID='value' filter format that the serialization constructor uses to
        /// find a row.
        /// </summary>
        internal string GetFilterForNode()
        {
            return "ID" + "='" + this.row["ID"].ToString() + "'";
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Backing row for every column-based property. Delete sets it to null.
        /// </summary>
        private DataRow row;
        /// <summary>
        /// Child collection. It is null until Children is first read, or until SetChildren or the
        /// serialization constructor assigns it.
        /// </summary>
        private NodeCollection nodes;
        private NodeCollection parentNodes;
        /// <summary>
        /// Set through SetParentNode or the constructors; it stays null for nodes created from a
        /// DataRow until a parent is assigned.
        /// </summary>
        private INode parentNode;
        private String id;
        private bool isExpanded;
        private bool isDeleted;
        private WeakReference treeWeakReference;
        /// <summary>
        /// Typed as IList but filled with an ImagesStringCollection, which GetObjectData and Clone
        /// cast back to that type.
        /// </summary>
        private IList images;


        #endregion
    }
}
