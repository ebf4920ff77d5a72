/*
 * Parameterless handler signalling that preferences should be stored.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    public delegate void StorePreferencesEventHandler();

}
