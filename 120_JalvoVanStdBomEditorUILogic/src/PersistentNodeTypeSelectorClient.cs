/*
 * Before passing a node type selection down the chain, points the specifications view at a
 * persistency prefix built from the BOM "composed of" prefix constant and the node type's name, so
 * column settings are kept apart for each node type.
 */
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
  public class PersistentNodeTypeSelectorClient : INodeTypeSelectorClient
  {
    #region Fields

    private readonly INodeTypeSelectorClient nextNodeTypeSelectorClient;
    private readonly PersistentSpecificationsViewUI persistentSpecificationsViewUI;

    #endregion

    public PersistentNodeTypeSelectorClient(INodeTypeSelectorClient nextNodeTypeSelectorClient, PersistentSpecificationsViewUI persistentSpecificationsViewUI)
    {
      this.nextNodeTypeSelectorClient = nextNodeTypeSelectorClient;
      this.persistentSpecificationsViewUI = persistentSpecificationsViewUI;
    }

    #region INodeTypeSelectorClient Members

    public void SelectNodeType(INodeType nodeType)
    {
      // For a node type named Part the prefix is the constant followed by "_Part".
      string keyPrefix = PersistencyConstants.BOMComposedOfKeyPrefix + "_" + nodeType.Name;
      persistentSpecificationsViewUI.SetPersistencyPrefix(keyPrefix);

      // The next client is optional; the chain ends here when it is null.
      if (nextNodeTypeSelectorClient != null)
      { 
        nextNodeTypeSelectorClient.SelectNodeType(nodeType);
      }
    }

    #endregion
  }
}
