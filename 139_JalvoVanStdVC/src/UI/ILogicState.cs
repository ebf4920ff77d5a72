/*
 * Stores and fetches state objects by string key.
 */
namespace JalvoVan.Std.VC.UI
{
    internal interface ILogicState
    {
        object GetStateData(string key);
        void SetStateData(string key, object data);
    }
}
