/*
 * Tab listing the structure changes held by the changes history manager. Show registers the
 * topology history view as a listener and then loads the full change list into it. Hide removes
 * the listener, so new changes reach the view only while the tab is shown.
 */
using System;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    public class BaseTopologyChangesHistoryTab : ITab
    {
        protected IChangesHistoryManager changesHistoryManager;
        protected readonly ITopologyChangesHistoryUILogic topologyChangesHistoryUILogic;

        private Boolean visible;

        public BaseTopologyChangesHistoryTab(IChangesHistoryManager changesHistoryManager, ITopologyChangesHistoryUILogic topologyChangesHistoryUILogic)
        {
            this.changesHistoryManager = changesHistoryManager;
            this.topologyChangesHistoryUILogic = topologyChangesHistoryUILogic;
        }

        public String Name
        {
            get { return "tabStructureChanges"; }
        }

        public Boolean Visible
        {
            get { return visible; }
        }

        public String Caption
        {
            get { return "Structure Changes"; }
        }

        public void Show()
        {
            visible = true;
            // Registering before taking the snapshot means a change recorded between the two calls
            // still reaches the view through the listener. Each Show reloads the complete list, so
            // changes made while the tab was hidden appear when it opens again.
            changesHistoryManager.RegisterListener(topologyChangesHistoryUILogic);
            var allChanges = changesHistoryManager.GetAllChanges();
            topologyChangesHistoryUILogic.SetAllChanges(allChanges);
        }

        public void Hide()
        {
            visible = false;
            changesHistoryManager.UnregisterListener(topologyChangesHistoryUILogic);
        }

        public IIcon Icon
        {
            get { throw new NotImplementedException(); }
        }

        public IIcon IconPress
        {
            get { throw new NotImplementedException(); }
        }

    }
}
