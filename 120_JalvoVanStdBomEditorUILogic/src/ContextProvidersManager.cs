/*
 * Maps editor mode ids to action providers. Whenever a mode is activated, it hands the matching
 * provider to the context UI, either at startup through InitializeModeAsActive or on a mode-switch
 * request. A change of the tree's root node makes the context UI collect its actions again without
 * changing the active provider. A provider must be registered before its mode is activated.
 */
using System;
using System.Collections;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    public class ContextProvidersManager : IToolbarContextManager
    {
        private readonly IContextUI contextUI;
        /// <summary>
        /// Keyed by mode id. The first provider registered for an id is kept, and later ones for
        /// the same id are ignored.
        /// </summary>
        private Hashtable actionsProviders;

        public ContextProvidersManager(IContextUI contextUI,
            IModeProvider modeProvider, 
            ITreeViewUILogicManager treeViewUILogicManager)
        {
            this.contextUI = contextUI;
            this.actionsProviders = new Hashtable();
            // Both event sources are optional; when one is null, that trigger never fires.
            if (modeProvider != null)
            {
                modeProvider.OnModeSwitchRequest += new ModeSwitchRequestEventHandler(ModeProvider_OnModeSwitchRequest);
            }
       
            if (treeViewUILogicManager != null)
            {
                treeViewUILogicManager.OnRootNodeChanged += new RootNodeChangedEventHandler(treeViewUILogicManager_OnRootNodeChanged);
            }
        }

        private void treeViewUILogicManager_OnRootNodeChanged()
        {
            this.contextUI.CollectActions();
        }

        public void AddActionsProviderForMode(string modeId, IActionsProvider actionsProvider)
        {
            if (!actionsProviders.ContainsKey(modeId))
            {
                actionsProviders.Add(modeId, actionsProvider);
            }
        }

        public void InitializeModeAsActive(string modeId)
        {
            ApplyActiveMode(modeId);
        }

        /// <summary>
        /// For a mode id with no registered provider, the Hashtable indexer yields null, so null is
        /// passed to the context UI before actions are collected.
        /// </summary>
        private void ApplyActiveMode(string modeId)
        {
            IActionsProvider activeActionsProvider = 
                (IActionsProvider)actionsProviders[modeId];
            this.contextUI.SetActiveActionsProvider(activeActionsProvider);
            this.contextUI.CollectActions();
        }

        private void ModeProvider_OnModeSwitchRequest(String modeId)
        {
            ApplyActiveMode(modeId);
        }
    }
}
