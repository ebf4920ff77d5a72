/*
 * Tab that shows the change history of the currently selected nodes. Selection changes arrive
 * through the exposed delegate and are cached, but they are pushed to the history view only while
 * the tab is visible. Show pushes the cached selection. While the tab is shown, the view is also
 * registered with the history manager as a listener, and Hide removes that registration.
 */
using System;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    public class BaseChangesHistoryTab : ISelectionManagerListener, ITab
    {
        protected IChangesHistoryUILogic changesHistoryUILogic;
        protected readonly IChangesHistoryManager changesHistoryManager;

        /// <summary>
        /// Cached latest selection. It stays null until the first selection change, and Show pushes
        /// nothing while it is null.
        /// </summary>
        private INode[] selectedNodes;
        private Boolean visible;

        protected SelectionChangedEventHandler selectionChangedEventHandler;

        public BaseChangesHistoryTab(IChangesHistoryManager changesHistoryManager, IChangesHistoryUILogic changesHistoryUILogic)
        {
            this.changesHistoryUILogic = changesHistoryUILogic;
            this.changesHistoryManager = changesHistoryManager;
            // Built once in the constructor, so SelectionChangedEventHandler returns the same
            // delegate on every read.
            selectionChangedEventHandler = delegate(INode[] selection) {
                this.selectionManager_SelectionChanged(selection);
            };
        }

        public String Name
        {
            get { return "tabChangesHistory"; }
        }

        public Boolean Visible
        {
            get { return visible; }
        }

        public String Caption
        {
            get { return "Changes History"; }
        }

        public void Show()
        {
            changesHistoryManager.RegisterListener(changesHistoryUILogic);
            if (selectedNodes != null)
            {
                changesHistoryUILogic.SetViewNodes(selectedNodes);
            }
            visible = true;
        }

        public void Hide()
        {
            changesHistoryManager.UnregisterListener(changesHistoryUILogic);
            visible = false;
        }

        public IIcon Icon
        {
            get { throw new NotImplementedException(); }
        }

        public IIcon IconPress
        {
            get { throw new NotImplementedException(); }
        }

        public SelectionChangedEventHandler SelectionChangedEventHandler
        {
            get { return selectionChangedEventHandler; }
        }

        protected void selectionManager_SelectionChanged(INode[] selection)
        {
            selectedNodes = selection;
            // While the tab is hidden only the cache is updated, and Show brings the view up to
            // date later.
            if (visible)
            {
                changesHistoryUILogic.SetViewNodes(selectedNodes);
            }
        }

    }
}
