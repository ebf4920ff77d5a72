/*
 * Keeps, for each key prefix, the array of display attribute definitions and a flag saying whether
 * they changed, and uses the injected storage to move them to and from the persistency store.
 * SetDisplayAttributeDefinitions registers an array only the first time a prefix is seen and
 * clears its flag. MarkAttributesAsChanged sets the flag. RestorePreferences loads stored values
 * into the registered definitions and returns that same array. StorePreferences writes back only
 * the registered prefixes whose flag is set.
 */
using System.Collections;
using JalvoVan.Std.Bom.Editor.Interfaces;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
  public class PersistencyManager : IPersistencyManager
  {
    #region Fields

    /// <summary>
    /// Key prefix to the IDisplayAttributeDefinition[] first registered for it; this table decides
    /// which prefixes StorePreferences visits.
    /// </summary>
    private Hashtable attributesByKey;
    /// <summary>
    /// Key prefix to a bool change flag; a prefix can be flagged here without ever being registered
    /// in attributesByKey, and then nothing is stored for it.
    /// </summary>
    private Hashtable changesIndicator;

    #endregion

    #region Ctors

    public PersistencyManager(IDisplayAttributeStorage displayAttributeStorage, IPersistencyStore persistencyStore)
    {
      this.displayAttributeStorage = displayAttributeStorage;
      this.persistencyStore = persistencyStore;
      attributesByKey = new Hashtable();
      changesIndicator = new Hashtable();
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// A prefix with no flag entry counts as unchanged.
    /// </summary>
    private bool ChangesWereMade(string keyPrefix)
    {
      if (!changesIndicator.ContainsKey(keyPrefix)) {          
        return false;
      }
      return (bool) changesIndicator[keyPrefix];
    }

    #endregion

    #region IPersistencyManager Members

    public void StorePreferences()
    {
      // Flags are not cleared after storing, so a prefix once marked is written again on every
      // later call.
      foreach(string keyPrefix in attributesByKey.Keys) {
        if (ChangesWereMade(keyPrefix)) {
          IDisplayAttributeDefinition[] displayAttributeDefinitions = (IDisplayAttributeDefinition[]) attributesByKey[keyPrefix];
          foreach(IDisplayAttributeDefinition displayAttributeDefinition in displayAttributeDefinitions) {
            displayAttributeStorage.Store(persistencyStore, keyPrefix, displayAttributeDefinition);            
          }
        }
      }
    }

    public void SetDisplayAttributeDefinitions(string keyPrefix, IDisplayAttributeDefinition[] displayAttributeDefinitions)
    {
      // A missing key yields null from the Hashtable, so only the first array for a prefix is
      // kept; later calls neither replace it nor reset its flag.
      IDisplayAttributeDefinition[] displayAttributeDefinitionsExists = (IDisplayAttributeDefinition[]) attributesByKey[keyPrefix];
      if (displayAttributeDefinitionsExists == null)
      {
        attributesByKey[keyPrefix] = displayAttributeDefinitions;
        changesIndicator[keyPrefix] = false;
      }
    }

    public void MarkAttributesAsChanged(string keyPrefix)
    {
      changesIndicator[keyPrefix] = true;
    }

    public IDisplayAttributeDefinition[] RestorePreferences(string keyPrefix)
    {
      // SetDisplayAttributeDefinitions must have run for this prefix first, or this is null and
      // the loop throws.
      IDisplayAttributeDefinition[] displayAttributeDefinitions = (IDisplayAttributeDefinition[]) attributesByKey[keyPrefix];
      foreach(IDisplayAttributeDefinition displayAttributeDefinition in displayAttributeDefinitions)
      {
        displayAttributeStorage.Restore(persistencyStore, keyPrefix, displayAttributeDefinition);        
      }
      return displayAttributeDefinitions;
    }

    /// <summary>
    /// Set once in the constructor and used for every store and restore.
    /// </summary>
    IDisplayAttributeStorage displayAttributeStorage;
    IPersistencyStore persistencyStore;

    #endregion    
  }
}
