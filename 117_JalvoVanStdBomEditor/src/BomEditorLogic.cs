using System;
using System.Collections;
using System.Collections.Generic;

using JalvoVan.Std;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Bom.UI.Interfaces;

using JalvoVan.Std.Bom.Editor.Interfaces;
using JalvoVan.Std.Bom.Editor.UI.Logic;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Exceptions;

namespace JalvoVan.Std.Bom.Editor
{
    /// <summary>
    /// Central editing logic for the BOM tree: holds the root and link types, owns the selection,
    /// performs link edits through the node storage and raises events so views can follow each
    /// change.
    /// </summary>
    public class BomEditorLogic :
        IBomEditorLogic,
        ISelectionManager,
        ITopologyManagement,
        INodeManagement,
        ILayoutManagerListener,IBomEditorLogicManagement
    {
        private INodesStorage nodeStorage   ;
        public INodeFactory nodeFactory;
        public IBaseLinkNodeType hierarchicalLinkType;
        private IBaseLinkNodeType specificationLinkType;
        public INode root;
        public INodeRetriever nodeRetriever;
        public INodeRetriever whereUsedNodeRetriever;

        private readonly IPartCatalog partCatalog ;

        
        private StorePreferencesEventHandler storePreferencesEventHandler;

        /// <summary>
        /// Nesting depth of BeginUpdate calls; refreshes are only sent while it is zero.
        /// </summary>
        private int refreshCounter;
        /// <summary>
        /// Set when a refresh was asked for during a batch, so the last EndUpdate can send it once.
        /// </summary>
        private bool refreshCalled;
        #region Events

        #region INodeManagement Events
        private event LinksAttributesChangedEventHandler OnLinksAttributeChangedEvent;
        public event LinksAttributesChangedEventHandler OnLinksAttributesChanged
        {
            add
            {
                this.OnLinksAttributeChangedEvent += value;
            }
            remove
            {
                this.OnLinksAttributeChangedEvent -= value;
            }
        }
        private event NodesAttributesChangedEventHandler OnNodesAttributeChangedEvent;
        public event NodesAttributesChangedEventHandler OnNodesAttributesChanged
        {
            add
            {
                this.OnNodesAttributeChangedEvent += value;
            }
            remove
            {
                this.OnNodesAttributeChangedEvent -= value;
            }
        }
        #endregion
        #region IBomEditorLogic Events
        private event StorePreferencesEventHandler OnStorePreferencesEvent;
        public event StorePreferencesEventHandler OnStorePreferencesRequest
        {
            add
            {
                this.OnStorePreferencesEvent += value;
            }
            remove
            {
                this.OnStorePreferencesEvent -= value;
            }
        }

        private event ExportTreeViewDataEventHandler OnExportToExcelEvent;
        public event ExportTreeViewDataEventHandler OnExportToExcel
        {
            add
            {
                this.OnExportToExcelEvent += value;
            }
            remove
            {
                this.OnExportToExcelEvent -= value;
            }
        }


        #endregion
        #region ITopologyManagementEvents   
        private event RootNodeInitializationEventHandler OnRootNodeInitializationEvent;
        /// <summary>
        /// Kept private so topology listeners subscribe through RegisterListener rather than
        /// directly.
        /// </summary>
        private event RootNodeInitializationEventHandler OnRootNodeInitialization 
        {
            add
            {
                OnRootNodeInitializationEvent += value;
            }
            remove
            {
                OnRootNodeInitializationEvent -= value;
            }
        }

        private event LinkAddedEventHandler onPartAdded;
        private event LinkAddedEventHandler onSpecificationAdded;
        private event PartReplacedEventHandler onPartReplaced;
        private event LinkDeletedEventHandler onLinkDeleted;
        private event RefreshTreeEventHandler onRefreshTree;
        private event AddFromCatalogEventHandler onAddPartFromCatalog;
        private event AddNewPartEventHandler onAddNewPart;
    
        #endregion
        #region public handlers
        #region ISelectionManager Events
        public event SelectionChangedEventHandler OnSelectionChanged
        {
            add
            {
                this.onSelectionChanged += value;
            }
            remove
            {
                this.onSelectionChanged -= value;
            }
        }

        private event SelectionChangedEventHandler onSelectionChanged;
        #endregion
        #endregion
        #region Listeners
        public StorePreferencesEventHandler StorePreferencesListener
        {
            get { return storePreferencesEventHandler;}
        }
        #endregion
        #endregion
        /// <summary>
        /// Holds the selected nodes and links in order, without duplicates; the first entry decides
        /// the parent in AddNode.
        /// </summary>
        readonly ArrayList selection = new ArrayList();
        public BomEditorLogic(INodesStorage nodeStorage, INodeFactory nodeFactory, INodeRetriever nodeRetriever, INodeRetriever whereUsedNodeRetriever, IPartCatalog partCatalog)
        {
            this.nodeStorage = nodeStorage;
            this.nodeFactory = nodeFactory;
            this.nodeRetriever = nodeRetriever;
            this.whereUsedNodeRetriever = whereUsedNodeRetriever;
            this.partCatalog = partCatalog;
            // The initializations of the handlers we offer
            this.storePreferencesEventHandler = new StorePreferencesEventHandler(bomEditorLayout_StorePreferences);
        }

        /// <summary>
        /// The Initialize set the logic required initial conditions:
        /// the root node and the hierarchical and specification link types,
        /// then notifies the root node initialization listeners.
        /// </summary>
        public void Initialize(INode rootNode , IBaseLinkNodeType hierarchicalLinkNodeType, IBaseLinkNodeType specificationLinkNodeType)
        {
            // Must be called before any edit: the link helpers and ReplaceNode read the root and
            // both link types set here.
            root = rootNode;
            hierarchicalLinkType = hierarchicalLinkNodeType;
            specificationLinkType = specificationLinkNodeType;
            // All that need really to be called after initializing all parameters
            if (OnRootNodeInitializationEvent != null)
            {
                // Raised only after all three fields are assigned, so listeners see a complete
                // state.
                OnRootNodeInitializationEvent(rootNode, hierarchicalLinkType);
            }
        }
        /// <summary>
        /// Link the parentNode to the childNode with default link type hierarchicalLinkType
        /// </summary>
        private ILink LinkNodes(INode parentNode, INode childNode)
        {
            return this.LinkNodes(parentNode, childNode, this.hierarchicalLinkType);
        }
        /// <summary>
        /// Link the parentNode to the child node with a given linkNodeType (for example, hierarchicalLinkType, specificationLinkType...) 
        /// </summary>
        private ILink LinkNodes(INode parentNode, INode childNode, IBaseLinkNodeType linkNodeType)
        {
            // Any storage failure surfaces as AddLinkFailedException; the link the storage returns
            // is used from then on, not the one built here.
            ILink newLink = nodeFactory.CreateLink(linkNodeType);
            newLink.ParentNode = parentNode;
            newLink.ChildNode = childNode;
            return AddLinkToNodeStorage(newLink);
        }

        /// <summary>
        /// Get info from the node storage whether it is legal or not to add a child-node link under a given parent node.
        /// </summary>
        /// <param name="parentNode">The link destination node</param>
        /// <param name="childNode">The link source node</param>
        /// <returns>True if it is legal, False otherwise</returns>
        public bool IsLinkAllowed(INode parentNode, INode childNode)
        {
            // Only the hierarchical link type is checked, not the specification type.
            return nodeStorage.IsLinkAllowed(parentNode, childNode, this.hierarchicalLinkType); 
        }

        /// <summary>
        /// Add a node as a child of the first selected node  
        /// </summary>
        public ILink AddNode(INode node)
        {
            INode[] selection;
            selection = this.GetSelection();
            // With an empty selection nothing is added and null is returned.
            if((selection != null) && (selection.Length > 0))
            {
                INode parentNode;
                // A selected link stands for its child, so the new part goes under the child of
                // that link; a selected plain node is the parent itself.
                if(selection[0] is ILink)
                {
                    parentNode = ((ILink) selection[0]).ChildNode;
                }
                else
                {
                    parentNode = selection[0];
                }
                return AddNode(node, parentNode); 
            }
            return null;

        }

        /// <summary>
        /// The function adds a node as a child of the node given as parameter  
        /// </summary>
        /// <param name="node">The function adds this node to the tree as a child node</param>
        /// <param name="parentNode">The node to which the new node is going to be added as a child (as added child node)</param>
        public ILink AddNode(INode node, INode parentNode)
        {
            // Storage is updated before listeners are told, and the new link becomes the only
            // selected item.
            ILink link = LinkNodes(parentNode,node);
            RaiseOnPartAddedEvent(link);
            this.SetSelection(new INode[] { link });
            return link;
        }

        private void RaiseOnPartAddedEvent(ILink link)
        {
            if (this.onPartAdded != null)
            {
                this.onPartAdded(link);
            }
        }

        /// <summary>
        /// The function handles the task of replacing the parts at the selected links in the BOM.
        /// </summary>
        /// <param name="newNode">The node which is going to be placed at the selected links</param>
        /// <param name="maintainOldPartStructure">Sets if the subtree of the old part will be
        /// mounted under the model node that is being replaced</param>
        /// <param name="replaceAllOccurences">Sets if every link where the selected part is used is replaced</param>
        public void ReplaceNode(INode newNode, bool maintainOldPartStructure, bool replaceAllOccurences)
        {
            INode[] selection = GetSelection();
            if (selection != null && selection.Length > 0)
            {
                // Used as a set of links to replace; the values are always null.
                Hashtable replaceList = new Hashtable();

                foreach (INode node in selection)
                {
                    // The root has no parent link, so it is skipped.
                    if (node != root)
                    {
                        // Every link that uses the selected link's child is replaced, even links
                        // not selected. This assumes the selected item is a link; a plain node
                        // gives a null child.
                        if (replaceAllOccurences)
                        {
                            // Change all occurrences option 
                            INode childNode = (node as ILink).ChildNode;
                            ICollection parentLinks = whereUsedNodeRetriever.GetLinks(childNode, 1);

                            foreach (ILink parentLink in parentLinks)
                            {
                                if (!replaceList.Contains(parentLink))
                                {
                                    replaceList.Add(parentLink, null);
                                }
                            }
                        }
                        else if (!replaceList.Contains(node))
                        {
                            replaceList.Add(node, null);
                        }
                    }
                }
                // Selected items that were all the root leave nothing to replace, and the
                // selection is left unchanged.
                if (replaceList.Count > 0)
                {
                    ArrayList newLinks = new ArrayList();
                    try
                    {
                        // First pass is just to see the operation is valid
                        ReplaceNodesInTree(this.root, replaceList, newNode, maintainOldPartStructure, true, true, ref newLinks);
                        // Second pass is the real deal
                        ReplaceNodesInTree(this.root, replaceList, newNode, maintainOldPartStructure, false, false, ref newLinks);
                        // Setting the selection bring all the hand need to be taken so the replaced node will behave as if he was the first selected link...
                        SetSelection((INode[])newLinks.ToArray(typeof(INode)));
                    }
                    catch (AddLinkFailedException e)
                    {
                        // A storage refusal on the real pass stops it: the links already replaced
                        // become the selection, and the failure goes to the caller to show.
                        SetSelection((INode[])newLinks.ToArray(typeof(INode)));
                        throw new BomEditorLogicException(e.Message);
                    }
                    catch (RemoveLinkFailureException e)
                    {
                        SetSelection((INode[])newLinks.ToArray(typeof(INode)));
                        throw new BomEditorLogicException(e.Message);
                    }

                }
            }
        }

        public void DeleteLink(ILink link)
        {
            // The event is raised only if removal succeeded; a failure surfaces as
            // RemoveLinkFailureException.
            RemoveLinkFromNodeStorage(link);
            RaiseOnLinkDeletedEvent(link);
        }

        private void RemoveLinkFromNodeStorage(ILink link)
        {
            try
            {
                this.nodeStorage.RemoveLink(link);
            }
            catch (Exception e)
            {
                // Only the message is kept; the original exception is not attached.
                throw new global::JalvoVan.Std.Bom.Exceptions.RemoveLinkFailureException(e.Message);
            }
        }

        /// <summary>
        /// Replaces the nodes that appear in the replaceList (with the newNode) in the 
        /// [maybe subtree] represented by the rootNode.
        /// </summary>
        /// <param name="rootNode">Root node of the tree/subtree  that the replacing is performed on</param>
        /// <param name="replaceList">Nodes that are going to be replaced</param>
        /// <param name="newNode">The node that is going to took the place of the nodes in the replace list</param>
        /// <param name="maintainOldPartStructure">Sets if the subtree of the old part is moved under the new node</param>
        /// <param name="dryRun">When true nothing is actually replaced</param>
        /// <param name="checkValidity">When true illegal replacements raise an exception</param>
        /// <param name="newLinks">Return value of the new links created. Caution - appends to what's already there</param>
        /// <returns>True is got replaced</returns>
        private bool ReplaceNodesInTree(INode rootNode, Hashtable replaceList, INode newNode, bool maintainOldPartStructure, bool dryRun, bool checkValidity ,ref ArrayList newLinks)
        {
            bool isReplaced = false;
            bool isTreeModified = false;
            ICollection links = this.nodeRetriever.GetLinks(rootNode, 1);
            
            // Under one parent, replacing a link while another link already leads to newNode would
            // put newNode twice under that parent.
            if(checkValidity)
            {
                bool foundReplacedLink = false;
                bool foundNewLinkInTree = false;

                foreach (ILink link in links)
                {
                    if (!foundReplacedLink && replaceList.Contains(link))
                    {
                        foundReplacedLink = true;
                    }
                    // Compared with Equals, so the storage's own notion of node identity applies.
                    if (!foundNewLinkInTree && link.ChildNode.Equals(newNode))
                    {
                        foundNewLinkInTree = true;
                    }
                    if (foundReplacedLink && foundNewLinkInTree)
                    {
                        //Replacing parent link (found node replaced) when child link already exists (found new node in tree) is illegal operation
                        throw new BomEditorLogicException((BomMessage)9615, new object[] { newNode.DisplayValue, rootNode.DisplayValue });
                    }
                }
            }

            foreach (ILink currentLink in links)
            {
                bool isCurrentModified = false;

                // Should we replace the current link?
                if ( replaceList.Contains(currentLink))
                {
                    // On a dry run nothing changes, but the link still counts as modified so the
                    // checks below run the same way.
                    if (!dryRun)
                    {
                        ILink newLink = DoReplaceLink(currentLink, newNode, maintainOldPartStructure);
                        if (newLink != null)
                        {
                            newLinks.Add(newLink);
                        }
                    }
                    isCurrentModified = true;
                    isReplaced = true;
                }

                // On the real pass the recursion runs after the replacement, so the links fetched
                // in this call still name the old child.
                bool isSubTreeModified = ReplaceNodesInTree(currentLink.ChildNode, replaceList, newNode, maintainOldPartStructure, dryRun, checkValidity, ref newLinks);

                if (isSubTreeModified)
                {
                    isTreeModified = true;
                }
                // Replacing a link while a link lower down in its subtree is also replaced would
                // nest replacements, so it is rejected.
                if (checkValidity)
                {
                    if (isCurrentModified)
                    {
                        if (isSubTreeModified)
                        {
                            //Replacing node that specific subtree already existed under it is illegal operation
                            throw new BomEditorLogicException((BomMessage)9608);
                        }
                    }
                }
            }

            // True when this level or anything below it had a link to replace.
            if (isReplaced)
            {
                return true;
            }
            else
            {
                return isTreeModified;
            }
        }

        private ILink DoReplaceLink(ILink replacedLink, INode newNode, bool maintainOldPartStructure)
        {
            // Replacements are always hierarchical links, whatever the type of the replaced link.
            ILink newLink = nodeFactory.CreateLink(this.hierarchicalLinkType);
            newLink.ParentNode = replacedLink.ParentNode;
            newLink.ChildNode = newNode;
            //attribute link into new link
            foreach (IAttributeDefinition attributeDefinition in replacedLink.NodeType.AttributeDefinitions)
            {
                // Only user-editable values are carried over; keys, service fields and read-only
                // fields stay as the new link sets them.
                if ((!attributeDefinition.IsPrimaryKey) && (!attributeDefinition.IsServiceAttribute) && (!attributeDefinition.IsReadOnly))
                {
                    newLink.Attributes[attributeDefinition.Name] = replacedLink.Attributes[attributeDefinition.Name];
                }
            }

            // The new link is added before the old one is removed, so a failed add leaves the old
            // link in place.
            AddLinkToNodeStorage(newLink);
            RemoveLinkFromNodeStorage(replacedLink);

            // The new part's own children are removed and the old part's children are copied under
            // it, with their editable link attributes.
            if (maintainOldPartStructure)
            {
                // Both lists are read before any change to either subtree.
                ICollection linksBeforeReplace = nodeRetriever.GetLinks(newLink.ChildNode, 1);
                ICollection oldPartSubTreeLinks = nodeRetriever.GetLinks(replacedLink.ChildNode, 1);

                // Remove links and raise corresponding events
                foreach (ILink link in linksBeforeReplace)
                {
                    RemoveLinkFromNodeStorage(link);
                    RaiseOnLinkDeletedEvent(link);
                }

                foreach (ILink link in oldPartSubTreeLinks)
                {
                    // Add links and raise corresponding events
                    ILink newSubTreeLink = nodeFactory.CreateLink(this.hierarchicalLinkType);
                    newSubTreeLink.ParentNode = newLink.ChildNode;
                    newSubTreeLink.ChildNode = link.ChildNode;
                    foreach (IAttributeDefinition attributeDefinition in link.NodeType.AttributeDefinitions)
                    {
                        if ((!attributeDefinition.IsPrimaryKey) && (!attributeDefinition.IsServiceAttribute) && (!attributeDefinition.IsReadOnly))
                        {
                            newSubTreeLink.Attributes[attributeDefinition.Name] = link.Attributes[attributeDefinition.Name];
                        }
                    }
                    AddLinkToNodeStorage(newSubTreeLink);

                    // Each copied child is reported as an added part, and each removed child as a
                    // deleted link.
                    RaiseOnPartAddedEvent(newSubTreeLink);
                }       
            }
            // The order of arguments is swapped here: listeners receive the old link first, then
            // the new one.
            RaiseOnLinkReplacedEvent(newLink, replacedLink);

            return newLink;
        }

        private ILink AddLinkToNodeStorage(ILink link)
        {
            ILink outLink;
            try
            {
                outLink = this.nodeStorage.AddLink(link);
               
            }
            catch (Exception e)
            {
                throw new AddLinkFailedException(e.Message);
            }
            return outLink;
        }

        private void RaiseOnLinkReplacedEvent(ILink newLink, ILink oldLink)
        {
            if (this.onPartReplaced != null)
            {
                this.onPartReplaced(oldLink, newLink);
            }
        }
        private void RaiseOnLinkDeletedEvent(ILink link)
        {
            if (this.onLinkDeleted != null)
            {
                this.onLinkDeleted(link);
            }
        }
        /// <summary>
        /// Updates attributes on given links + raise update event  
        /// </summary>
        /// <param name="linksArgs">The links and the new values to update</param>
        public void UpdateLinksAttributes(LinkAttributeChangedEventArgs[] linksArgs)
        {
            ArrayList linkEventArgs = new ArrayList();
            foreach (LinkAttributeChangedEventArgs linkArgs in linksArgs)
            {
                // The change is written to a clone; the original is only refreshed from storage
                // afterwards. Entries that are not links are skipped with no event.
                ILink link = linkArgs.Link.CloneObject() as ILink;
                if (link != null)
                {
                    string attrName = linkArgs.AttributeDefinition.Name;
                    // The current stored value is loaded first so only this attribute is
                    // overwritten.
                    nodeStorage.RetrieveNodeAttributes(link, new string[] { attrName });

                    link.Attributes[attrName] = linkArgs.NewValue;
                    try
                    {
                        nodeStorage.UpdateLink(link);
                    }
                    catch (System.Exception e)
                    {
                        throw new UpdateLinkFailedException(e.Message);
                    }
                    linkEventArgs.Add(linkArgs);
                    linkArgs.Link.Refresh();
                }
            }
            LinkAttributeChangedEventArgs[] updatedLinksArgs = (LinkAttributeChangedEventArgs[])linkEventArgs.ToArray(typeof(LinkAttributeChangedEventArgs));
            // Raised once per call with all entries, even when the list is empty; a failed store
            // throws before it.
            if (this.OnLinksAttributeChangedEvent != null)
            {
                this.OnLinksAttributeChangedEvent(updatedLinksArgs);
            }
        }

        /// <summary>
        /// Updates attributes on given nodes + raise update event
        /// </summary>
        /// <param name="nodesArgs">The nodes and the new values to update</param>
        public void UpdateNodesAttributes(NodeAttributeChangedEventArgs[] nodesArgs)
        {
            List<NodeAttributeChangedEventArgs> updatedNodes = new List<NodeAttributeChangedEventArgs>();
            foreach (NodeAttributeChangedEventArgs nodeArgs in nodesArgs)
            {
                 // Same flow as for links: clone, load the attribute, set, store, then refresh the
                 // original.
                 INode node = nodeArgs.Node.CloneObject();
                 string attrName = nodeArgs.AttributeDefinition.Name;
                 nodeStorage.RetrieveNodeAttributes(node, new string[] { attrName });
                 
                node.Attributes[attrName] = nodeArgs.NewValue;
                try
                {
                    nodeStorage.UpdateNode(node);
                }
                catch (System.Exception e)
                {
                    throw new BomException(e.Message);
                }
                updatedNodes.Add(nodeArgs);
                nodeArgs.Node.Refresh();
            }
            NodeAttributeChangedEventArgs[] updatedNodesArgs = updatedNodes.ToArray();
            if (this.OnNodesAttributeChangedEvent != null)
            {
                this.OnNodesAttributeChangedEvent(updatedNodesArgs);
            }
        }

        /// <summary>
        /// Must be paired with EndUpdate; calls may nest.
        /// </summary>
        public void BeginUpdate()
        {
            refreshCounter++;
        }

        public void EndUpdate()
        {
            refreshCounter--;
            // Only the outermost EndUpdate sends a deferred refresh. An extra EndUpdate drives the
            // counter below zero and blocks refreshes until balanced.
            if (refreshCalled && refreshCounter == 0)
            {
                RefreshTree();
            } 
        }

        public void RefreshTree()
        {
            // Marked first, so a refresh asked for during a batch is not lost.
            refreshCalled = true;
            if (refreshCounter == 0)
            {
                refreshCalled = false;
                if (this.onRefreshTree != null)
                {
                    this.onRefreshTree();
                }
            }
        }

        /// <summary>
        /// The function requests adding a node from the part catalog 
        /// </summary>
        /// <param name="parentNodeType">The node type of the parent node</param>
        /// <param name="nodeType">The node type of the node to add</param>
        public void AddNodeFromCatalog(INodeType parentNodeType, INodeType nodeType)
        {
            // With no listener the request is dropped.
            if (onAddPartFromCatalog != null)
            {
                onAddPartFromCatalog(this.partCatalog, parentNodeType, nodeType);
            }
        }

        /// <summary>
        /// Requests creating a new part of nodeType under a node of parentNodeType (the listeners open the new-part dialog).
        /// </summary>
        public void AddNewPart(INodeType parentNodeType, INodeType nodeType)
        {
            if (onAddNewPart != null)
            {
                onAddNewPart(parentNodeType, nodeType);
            }
        }

        public void SetSelection(INode[] nodes)
        {
            // Clearing first makes this a replace, not an add. Duplicates are dropped, but
            // listeners get the array as passed, duplicates and null included.
            selection.Clear();
            if (nodes != null)
            {
                foreach (INode node in nodes)
                {
                    if (!selection.Contains(node))
                    {
                        selection.Add(node);
                    }
                }
            }
            if (onSelectionChanged != null)
            {
                onSelectionChanged(nodes);
            }
        }
        
        public INode[] GetSelection()
        {
            // Returns a copy, so callers cannot change the selection through it.
            return (INode[])selection.ToArray(typeof(INode));
        }

        #region ISelectionManager Members

        public void RegisterListener(ISelectionManagerListener listener)
        {
            this.onSelectionChanged += listener.SelectionChangedEventHandler;
        }

        public void UnregisterListener(ISelectionManagerListener listener)
        {
            this.onSelectionChanged -= listener.SelectionChangedEventHandler;
        }

        #endregion

        #region INodeManagement Members

        public void RegisterListener(INodeManagementListener listener)
        {
            this.OnLinksAttributesChanged += listener.LinkUpdateListener;
            this.OnNodesAttributesChanged += listener.NodeUpdateListener;
        }

        public void UnregisterListener(INodeManagementListener listener)
        {
            this.OnLinksAttributesChanged -= listener.LinkUpdateListener;
            this.OnNodesAttributesChanged -= listener.NodeUpdateListener;
        }
        #endregion

        #region ITopologyManagement Members
        
        public void RegisterListener(ITopologyManagementListener listener)
        {
            this.OnRootNodeInitialization += listener.RootNodeInitializationListener;
            this.onPartAdded += listener.PartAddedListener;
            this.onSpecificationAdded += listener.SpecificationAddedListener;
            this.onAddPartFromCatalog += listener.AddPartFromCatalogListener;
            this.onAddNewPart += listener.AddNewPartListener;
            this.onPartReplaced += listener.PartReplacedListener;
            this.onLinkDeleted += listener.LinkDeletedListener;
            this.onRefreshTree += listener.RefreshTreeListener;
        }

        public void UnregisterListener(ITopologyManagementListener listener)
        {
            this.OnRootNodeInitialization -= listener.RootNodeInitializationListener;
            this.onPartAdded -= listener.PartAddedListener;
            this.onSpecificationAdded -= listener.SpecificationAddedListener;
            this.onAddPartFromCatalog -= listener.AddPartFromCatalogListener;
            this.onAddNewPart -= listener.AddNewPartListener;
            this.onPartReplaced -= listener.PartReplacedListener;
            this.onLinkDeleted -= listener.LinkDeletedListener;
            this.onRefreshTree -= listener.RefreshTreeListener;
        }

        #endregion

        #region IBomEditorLogic Members
        public void RegisterListener(IBomEditorLogicListener listener)
        {
            this.OnStorePreferencesEvent += listener.StorePreferencesListener;
        }

        public void UnregisterListener(IBomEditorLogicListener listener)
        {
            this.OnStorePreferencesEvent -= listener.StorePreferencesListener;
        }

        private void bomEditorLayout_StorePreferences()
        {
            // Send the layout manager store preferences event 
            if (this.OnStorePreferencesEvent != null)
            {
                this.OnStorePreferencesEvent();
            }
        }

        public AddFromCatalogEndedEventHandler AddFromCatalogRequestEndedListener
        {
            get { return new AddFromCatalogEndedEventHandler(bomEditorLogic_OnAddCatalogEnded); }
        }

        public NodeOuterDragDropEventHandler PartOuterDragDropListener
        {
            get { return new NodeOuterDragDropEventHandler(BomEditorLogic_OnPartOuterDragDrop); }
        }

        public NodeOuterDragDropEventHandler SpecificationOuterDragDropListener
        {
            get { return new NodeOuterDragDropEventHandler(BomEditorLogic_OnSpecificationOuterDragDrop); }
        }

        /// <summary>
        /// Each dropped item becomes a specification link under the target, one event per link.
        /// </summary>
        void BomEditorLogic_OnSpecificationOuterDragDrop(INode[] data, INode targetNode)
        {
            foreach (INode node in data)
            {
                AddSpecification(node, targetNode);
            }
        }

        private void AddSpecification(INode specification, INode targetNode)
        {
            ILink link = LinkNodes(targetNode, specification, specificationLinkType);
            // Storage decides the returned link; no event is raised if it is null.
            if (link != null)
            {
                if (onSpecificationAdded != null)
                {
                    onSpecificationAdded(link);
                }
            }
        }

        void BomEditorLogic_OnPartOuterDragDrop(INode[] data, INode targetNode)
        {
            // The adds are batched so the tree is refreshed at most once, and EndUpdate runs even
            // if an add throws.
            if (data != null)
            {
                this.BeginUpdate();
                try
                {
                    foreach (INode node in data)
                    {
                        AddNode(node, targetNode);
                    }
                }
                finally
                {
                    this.EndUpdate();
                }
            }
        }
        
        private void bomEditorLogic_OnAddCatalogEnded(EditEndedByEnum editEndedReason, IPartCatalogItem catalogItem)
        {
            // Only an Ok ending adds the node, under the first selected item; with no selection
            // nothing is added.
            if (editEndedReason == EditEndedByEnum.Enter)
            {
                INode newNode = catalogItem.Node;
                AddNode(newNode);
            }
        }
        #endregion

        #region IBomEditorLogicManagement Members


        /// <summary>
        /// Unlike SetSelection, raises no selection event.
        /// </summary>
        public void ClearSelection()
        {
            this.selection.Clear();
        }

        #endregion

        #region IBomEditorLogic Members

        /// <summary>
        /// The function Exports the current displayed tree structure to Excel
        /// </summary>
        /// <param name="templateFileName">Full path of the template Excel file</param>
        public void ExportCurrentViewToExcel(string templateFileName)
        {
            // An empty exported name is passed on for listeners to handle.
            ExportCurrentViewToExcel(String.Empty, templateFileName);
        }
        /// <summary>
        /// The function Exports the current displayed tree structure to Excel
        /// </summary>
        /// <param name="exportedFileName">Full path + name of the newly created exported Excel file</param>
        /// <param name="templateFileName">Full path of the template Excel file</param>
        public void ExportCurrentViewToExcel(string exportedFileName, string templateFileName)
        {
            if (OnExportToExcelEvent != null)
            {
                OnExportToExcelEvent(exportedFileName);
            }
        }
        #endregion
    }
}
