/*
 * Contracts for gathering context actions: a manager raises a collect event carrying a definition
 * collection and an actions collection for listeners to fill, and each listener exposes its
 * handler through a property.
 */
namespace JalvoVan.Std.Bom.UI.Interfaces
{
    public delegate void CollectActionsEventHandler(IActionDefinitionCollection actionDefinitionCollection,  IActionsCollection contextActionsCollection);

    public interface IContextActionsManager
    {
        void CollectActions();

        void RegisterListener(IContextManagerListener listener);
        void UnregisterListener(IContextManagerListener listener);

        event CollectActionsEventHandler OnCollectContextActions;
    }

    public interface IContextManagerListener
    {
        CollectActionsEventHandler CollectActionsEventHandler { get;}
    }
 
}
