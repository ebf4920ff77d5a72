/*
 * Wraps an ITreeViewUI and passes every method and event straight through to it, adding only
 * persistency change tracking. The constructor registers the instance as a persistency listener,
 * and the handler it returns marks this view's fixed key prefix as changed in the persistency
 * manager. Unlike the links view, SetColumns neither registers definitions nor restores stored
 * preferences, so the change mark only leads to storing when definitions were registered under the
 * same prefix elsewhere.
 */
using JalvoVan.Std.Bom.Editor.Interfaces;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
  public class PersistentTreeViewUI : IPersistencyListener, ITreeViewUI
  {
    #region Fields

    private readonly IPersistencyManager persistencyManager;
    /// <summary>
    /// Fixed for the lifetime of the wrapper, unlike the links view, whose prefix can be changed.
    /// </summary>
    private readonly string keyPrefix;
    private readonly ITreeViewUI treeViewUI;

    #endregion

    #region Ctors

    public PersistentTreeViewUI(IPersistencyManager persistencyManager, string keyPrefix, ITreeViewUI treeViewUI, IPersistencyManagement persistencyManagement)
    {
      this.persistencyManager = persistencyManager;
      this.keyPrefix = keyPrefix;
      this.treeViewUI = treeViewUI;
      
      // Registration happens in the constructor, so each instance created becomes a listener.
      persistencyManagement.RegisterListener(this);
    }

    #endregion

    #region IPersistencyListener Members

    /// <summary>
    /// A fresh delegate is built on each read, all bound to this instance and its prefix.
    /// </summary>
    public DisplayAttributeDefinitionChangeEventHandler DisplayAttributeDefinitionChangeListener
    {
      get 
      { 
        return new DisplayAttributeDefinitionChangeEventHandler(persistencyManagement_OnDisplayAttributeDefinitionChanged); 
      }
    }

    #endregion

    #region Event Handlers

    /// <summary>
    /// Only sets the flag; nothing is written until StorePreferences runs.
    /// </summary>
    private void persistencyManagement_OnDisplayAttributeDefinitionChanged()
    {
      persistencyManager.MarkAttributesAsChanged(keyPrefix);
    }

    #endregion
    #region ITreeViewUI Members

    public void SetRootNode(ITreeViewNode node)
    {
      treeViewUI.SetRootNode(node);
    }

    /// <summary>
    /// The flag picks which of the two update phases is passed to the wrapped view.
    /// </summary>
    public void BeginEndUpdate(bool begin)
    {
      treeViewUI.BeginEndUpdate(begin);
    }
    
    /// <summary>
    /// Passed through unchanged: no registration with the persistency manager and no restore,
    /// unlike PersistentLinksViewUI.SetColumns.
    /// </summary>
    public void SetColumns(IDisplayAttributeDefinition[] definitions)
    {
      treeViewUI.SetColumns(definitions);
    }

    public void UpdateNode(ITreeViewNode node)
    {
      treeViewUI.UpdateNode(node);
    }

    /// <summary>
    /// Returns whatever the wrapped view returns, with no extra handling.
    /// </summary>
    public ITreeViewNode GetFocusedNode()
    {
     return treeViewUI.GetFocusedNode();
    }

    public void AddRootNode(ITreeViewNode displayNode)
    {
      treeViewUI.AddRootNode(displayNode);
    }

    public void AddChild(ITreeViewNode parentNode, ITreeViewNode childNode)
    {
      treeViewUI.AddChild(parentNode, childNode);
    }

    /// <summary>
    /// Same as the two-argument overload but passes the insertion position through as given.
    /// </summary>
    public void AddChild(ITreeViewNode parentNode, ITreeViewNode childNode, int position)
    {
      treeViewUI.AddChild(parentNode, childNode, position);
    }

    public void CollapseNode(ITreeViewNode nodeToCollapse)
    {
      treeViewUI.CollapseNode(nodeToCollapse);
    }

    public void ExpandNode(ITreeViewNode nodeToExpand)
    {
      treeViewUI.ExpandNode(nodeToExpand);
    }

    /// <summary>
    /// The array is handed to the wrapped view as is.
    /// </summary>
    public void SetSelectedNodes(ITreeViewNode[] nodes)
    {
      treeViewUI.SetSelectedNodes(nodes);
    }

    public ITreeViewNode[] GetSelectedNodes()
    {
      return treeViewUI.GetSelectedNodes();
    }

    public IContextUI GetContextMenu()
    {
      return treeViewUI.GetContextMenu();
    }

    /// <summary>
    /// Removal is left wholly to the wrapped view; no persistency state refers to nodes.
    /// </summary>
    public void DeleteChild(ITreeViewNode deleteTreeViewNode)
    {
      treeViewUI.DeleteChild(deleteTreeViewNode);
    }

    /// <summary>
    /// Clears columns only in the wrapped view; definitions registered with the persistency manager
    /// are not touched.
    /// </summary>
    public void ClearColumns()
    {
      treeViewUI.ClearColumns();
    }

    public void ClearNodes()
    {
      treeViewUI.ClearNodes();
    }

    public void SetFocusedNode(ITreeViewNode treeViewNode)
    {
      treeViewUI.SetFocusedNode(treeViewNode);
    }

    public bool IsChildNodeDisplayed(ITreeViewNode parentNode, ITreeViewNode childNode)
    {
      return treeViewUI.IsChildNodeDisplayed(parentNode, childNode);
    }

    public void EditPrimaryAttribute(ITreeViewNode treeViewNode)
    {
      treeViewUI.EditPrimaryAttribute(treeViewNode);
    }

    /// <summary>
    /// Items and mask go straight to the wrapped view's editor.
    /// </summary>
    public void PopulatePrimaryAttributeEditor(object[] items, string mask)
    {
      treeViewUI.PopulatePrimaryAttributeEditor(items, mask);
    }

    public void EnableEditing(bool enable)
    {
      treeViewUI.EnableEditing(enable);
    }

    public void AdjustColumnsWidth()
    {
      treeViewUI.AdjustColumnsWidth();
    }

    /// <summary>
    /// Tree state is saved by the wrapped view through the given preserver, apart from the display
    /// attribute persistency handled here.
    /// </summary>
    public void SaveTreeViewState(ITreeViewStatePreserver treeViewStatePreserver)
    {
      treeViewUI.SaveTreeViewState(treeViewStatePreserver);
    }

    public void RestoreTreeViewState(ITreeViewStatePreserver treeViewStatePreserver)
    {
      treeViewUI.RestoreTreeViewState(treeViewStatePreserver);
    }

    /// <summary>
    /// The drag data object is passed on untouched.
    /// </summary>
    public void DoDragDrop(object data)
    {
      treeViewUI.DoDragDrop(data);
    }

    #region Events
    
    /// <summary>
    /// Handlers are added to and removed from the wrapped view's event, so this wrapper keeps no
    /// handler list of its own; all events below follow the same pattern.
    /// </summary>
    public event ExpandNodeEventHandler OnExpandNode
    {
      add
      {      
        treeViewUI.OnExpandNode += value;
      }
      remove
      {
        treeViewUI.OnExpandNode -= value;
      }
    }
   
    public event UiContextActionEventHandler OnUIContextAction
    {
      add
      {      
        treeViewUI.OnUIContextAction += value;
      }
      remove
      {
        treeViewUI.OnUIContextAction -= value;
      }
    }
   
    public event NodeColorEventHandler OnNodeColor
    {
      add
      {      
        treeViewUI.OnNodeColor += value;
      }
      remove
      {
        treeViewUI.OnNodeColor -= value;
      }
    }
        
    public event CollapseNodeEventHandler OnCollapseNode
    {
      add
      {      
        treeViewUI.OnCollapseNode += value;
      }
      remove
      {
        treeViewUI.OnCollapseNode -= value;
      }
    }
    
    public event TreeViewUISelectionChangedEventHandler OnSelectionChanged
    {
      add
      {      
        treeViewUI.OnSelectionChanged += value;
      }
      remove
      {
        treeViewUI.OnSelectionChanged -= value;
      }
    }

    public event NavigateToLowerNodeEventHandler OnNavigateToLowerNode
    {
      add
      {      
        treeViewUI.OnNavigateToLowerNode += value;
      }
      remove
      {
        treeViewUI.OnNavigateToLowerNode -= value;
      }
    }
    
    public event TreeColumnEditedValueChangeEventHandler OnTreeColumnEditedValueChange
    {
      add
      {      
        treeViewUI.OnTreeColumnEditedValueChange += value;
      }
      remove
      {
        treeViewUI.OnTreeColumnEditedValueChange -= value;
      }
    }
    
    public event TreeColumnEditCancelledEventHandler OnTreeColumnEditCancelled
    {
      add
      {      
        treeViewUI.OnTreeColumnEditCancelled += value;
      }
      remove
      {
        treeViewUI.OnTreeColumnEditCancelled -= value;
      }
    }
    
    /// <summary>
    /// Shares its delegate type with OnEditNextCell but is forwarded to its own event on the
    /// wrapped view.
    /// </summary>
    public event  EditNextPrevCellEventHandler OnEditPreviousCell
    {
      add
      {      
        treeViewUI.OnEditPreviousCell += value;
      }
      remove
      {
        treeViewUI.OnEditPreviousCell -= value;
      }
    }
    
    public event  EditNextPrevCellEventHandler OnEditNextCell
    {
      add
      {      
        treeViewUI.OnEditNextCell += value;
      }
      remove
      {
        treeViewUI.OnEditNextCell -= value;
      }
    }
    public event ValidatingEditorEventHandler OnValidatingEditor
    {
      add
      {      
        treeViewUI.OnValidatingEditor += value;
      }
      remove
      {
        treeViewUI.OnValidatingEditor -= value;
      }
    }   
    
    public event TreeColumnEditApprovedEventHandler OnTreeColumnEditApproved
    {
      add
      {      
        treeViewUI.OnTreeColumnEditApproved += value;
      }
      remove
      {
        treeViewUI.OnTreeColumnEditApproved -= value;
      }
    }
  
    public event TreeColumnEditEndedEventHandler OnTreeColumnEditEnded
    {
      add
      {      
        treeViewUI.OnTreeColumnEditEnded += value;
      }
      remove
      {
        treeViewUI.OnTreeColumnEditEnded -= value;
      }
    }
   
    /// <summary>
    /// Handlers attach to the wrapped view, so what the event receives is whatever the wrapped view
    /// raises.
    /// </summary>
    public event RefreshTreeEventHandler  OnRefreshTree
    {
      add
      {      
        treeViewUI.OnRefreshTree += value;
      }
      remove
      {
        treeViewUI.OnRefreshTree -= value;
      }
    }
    
    public event EndNodeDragEventHandler  OnEndNodeDragging
    {
      add
      {      
        treeViewUI.OnEndNodeDragging += value;
      }
      remove
      {
        treeViewUI.OnEndNodeDragging -= value;
      }
    }

    /// <summary>
    /// Forwarded like the others; the wrapper does not see or filter the drop.
    /// </summary>
    public event OuterDragDropEventHandler  OnOuterDragDrop
    {
      add
      {      
        treeViewUI.OnOuterDragDrop += value;
      }
      remove
      {
        treeViewUI.OnOuterDragDrop -= value;
      }
    }

    public event ShowingEditorEventHandler OnShowingEditor
    {
      add
      {      
        treeViewUI.OnShowingEditor += value;
      }
      remove
      {
        treeViewUI.OnShowingEditor -= value;
      }
    }
    
    public event ShortcutInvokeEventHandler OnShortcutInvoked
    {
      add
      {      
        treeViewUI.OnShortcutInvoked += value;
      }
      remove
      {
        treeViewUI.OnShortcutInvoked -= value;
      }
    }    
    
    /// <summary>
    /// Last forwarded event; removing a handler must use the same delegate instance that was added.
    /// </summary>
    public event DragFeedbackEventHandler OnDragFeedback
    {
      add
      {      
        treeViewUI.OnDragFeedback += value;
      }
      remove
      {
        treeViewUI.OnDragFeedback -= value;
      }
    }
    #endregion
    #endregion    
  }
}
