/*
 * Wraps an ILinksViewUI and passes each call through, except SetColumns, which registers the
 * definitions with the persistency manager under keyPrefix and then shows the restored ones. The
 * constructor registers the instance as a persistency listener, and the handler it hands out marks
 * keyPrefix as changed so a later StorePreferences saves these columns. keyPrefix is protected so
 * a subclass can switch it after construction.
 */
using JalvoVan.Std.Bom.Editor.Interfaces;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
  public class PersistentLinksViewUI : IPersistencyListener, ILinksViewUI
  {
    #region Fields

    private readonly IPersistencyManager persistencyManager;
    private ILinksViewUI linksViewUI;
    /// <summary>
    /// Read each time a call is made, so changing it redirects later registrations and change marks
    /// to the new prefix.
    /// </summary>
    protected string keyPrefix;

    #endregion

    #region Ctors

    public PersistentLinksViewUI(IPersistencyManager persistencyManager, string keyPrefix, ILinksViewUI linksViewUI, IPersistencyManagement persistencyManagement)
    {
      this.linksViewUI = linksViewUI;
      this.persistencyManager = persistencyManager;
      this.keyPrefix = keyPrefix;

      // Registers a partly built object, before any subclass constructor body has run.
      persistencyManagement.RegisterListener(this);
    }

    #endregion

    #region Event Handlers

    private void persistencyManagement_OnDisplayAttributeDefinitionChanged()
    {
      persistencyManager.MarkAttributesAsChanged(keyPrefix);
    }

    #endregion

    #region IPersistencyListener Members

    /// <summary>
    /// Each read builds a new delegate bound to this instance.
    /// </summary>
    public DisplayAttributeDefinitionChangeEventHandler DisplayAttributeDefinitionChangeListener
    {
      get 
      { 
        return new DisplayAttributeDefinitionChangeEventHandler(persistencyManagement_OnDisplayAttributeDefinitionChanged); 
      }
    }

    #endregion

    #region ILinksViewUI Members
    
    public void ClearNodes()
    {
      linksViewUI.ClearNodes();
    }

    public void AddRow(IDetailViewNode newNode, IGroupingNode groupingNode)
    {
      linksViewUI.AddRow(newNode, groupingNode);
    }

    public void SetColumns(IDisplayAttributeDefinition[] displayAttributeDefinition)
    {
      // On a repeated call for the same prefix the earlier array is kept, so the columns shown are
      // the first registered array with stored values applied, not the argument.
      persistencyManager.SetDisplayAttributeDefinitions(keyPrefix, displayAttributeDefinition);

      IDisplayAttributeDefinition[] persistentDisplayAttributeDefinitions = persistencyManager.RestorePreferences(keyPrefix);
      linksViewUI.SetColumns(persistentDisplayAttributeDefinitions);
    }

    public void KeepFirstColumnFixedInRoot()
    {
      linksViewUI.KeepFirstColumnFixedInRoot();
    }

    public void BeginUpdate()
    {
      linksViewUI.BeginUpdate();
    }

    public void EndUpdate()
    {
      linksViewUI.EndUpdate();
    }
    
    public void ConsiderAsHidden()
    {
      linksViewUI.ConsiderAsHidden();
    }

    /// <summary>
    /// Subscribers are attached directly to the wrapped view's event.
    /// </summary>
    public event EndColumnDraggingEventHandler OnColumnDraggingEnded
    {
      add
      {      
        linksViewUI.OnColumnDraggingEnded += value;
      }
      remove
      {
        linksViewUI.OnColumnDraggingEnded -= value;
      }
    }
    #endregion  
  }
}
