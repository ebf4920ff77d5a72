/*
 * Gathers context actions: each CollectActions call creates new definition and action collections,
 * raises one event so subscribed handlers fill them, then passes both to the context UI. Handlers
 * added through the public event or through listener registration share one private delegate and
 * run in subscription order.
 */
using JalvoVan.Std.Bom.UI.Interfaces;
using JalvoVan.Std.Bom.Model.UI.Interfaces;

namespace JalvoVan.Std.Bom.UI.Logic
{
    public class ContextActionsManager : IContextActionsManager
    {
        private event CollectActionsEventHandler OnCollectActionsEvent;

        private IContextUI contextUI;

        #region IContextActionsManager Members

        public event CollectActionsEventHandler OnCollectContextActions
        {
            add { OnCollectActionsEvent += value; }
            remove { OnCollectActionsEvent -= value; }
        }

        public ContextActionsManager(IContextUI contextUI)
        {
            this.contextUI = contextUI;
        }

        public void RegisterListener(IContextManagerListener listener)
        {
            // Reads the listener's handler property, so a null listener throws.
            OnCollectActionsEvent += listener.CollectActionsEventHandler;
        }
        public void UnregisterListener(IContextManagerListener listener)
        {
            OnCollectActionsEvent -= listener.CollectActionsEventHandler;
        }

        public void CollectActions()
        {
            IActionDefinitionCollection actionDefinitionCollection = new ActionDefinitionCollection();
            IActionsCollection contextActionsCollection = new ActionsCollection();

            // With no handlers, nothing is raised and SetContext is not called.
            if(OnCollectActionsEvent != null)
            {
                OnCollectActionsEvent(actionDefinitionCollection, contextActionsCollection);
                this.contextUI.SetContext(actionDefinitionCollection, contextActionsCollection);
            }
        }
     
        #endregion

    }
}
