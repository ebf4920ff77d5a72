/*
 * Raises OnStorePreferences when the editor UI reports its destruction, so each subscribed
 * StorePreferencesListener runs at that moment. The listener given to the constructor is
 * subscribed first, and others join or leave through RegisterListener and UnregisterListener.
 */
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    public class BomEditorLayout : IBomEditorLayout
    {
        private readonly IBomEditorUI bomEditorUI;

        public BomEditorLayout(IBomEditorUI bomEditorUI, ILayoutManagerListener layoutManagerListener)
        {
            this.bomEditorUI = bomEditorUI;
            this.bomEditorUI.OnBomEditorDestruction += new ClosingEventHandler(bomEditorUI_OnBomEditorDestruction);
            OnStorePreferences += layoutManagerListener.StorePreferencesListener;
        }

        private void bomEditorUI_OnBomEditorDestruction()
        {
            // Invokes every handler subscribed at this moment, in subscription order.
            OnStorePreferences();
        }

        #region IBomEditorLayout members

        public void RegisterListener(ILayoutManagerListener managerListener)
        {
            OnStorePreferences += managerListener.StorePreferencesListener;
        }

        public void UnregisterListener(ILayoutManagerListener managerListener)
        {
            // Removing a listener that was never added leaves the event unchanged.
            OnStorePreferences -= managerListener.StorePreferencesListener;
        }

        public event StorePreferencesEventHandler OnStorePreferences;

        #endregion

        public void SuspendLayout()
        {
            // do nothing.
        }

        public void ResumeLayout()
        {
            // do nothing.
        }
    }
}
