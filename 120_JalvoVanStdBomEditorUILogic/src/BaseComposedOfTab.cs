/*
 * Tab captioned Composed Of that feeds the currently selected nodes into a links view. Setting the
 * SelectedNodes property caches the nodes and forwards them to the view only while the tab is
 * visible. Both selection events and Refresh go through that setter. Show forwards the cached
 * nodes before marking the tab visible, and Hide tells the view it is hidden.
 */
using System;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Editor.UI.Logic;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    public class BaseComposedOfTab : ISelectionManagerListener, ITab, IRefreshable
    {
        protected ILinksViewLogic linksViewLogic;

        protected Boolean visible;

        private INode[] selectedNodes;
        protected readonly SelectionChangedEventHandler selectionChangedEventHandler;

        public BaseComposedOfTab(ILinksViewLogic linksViewLogic)
        {
            this.linksViewLogic = linksViewLogic;
            // Created once, so SelectionChangedEventHandler returns the same delegate every time
            // it is read.
            selectionChangedEventHandler = delegate(INode[] selection) {
                this.selectionManager_SelectionChanged(selection);
            };
        }

        public String Name
        {
            get { return "tabComposedOf"; }
        }

        public Boolean Visible
        {
            get { return visible; }
        }

        public String Caption
        {
            get { return "Composed Of"; }
        }

        public void Show()
        {
            if (SelectedNodes != null)
            {
                // Calls the view directly because visible is still false at this point, so the
                // setter would not forward the nodes.
                linksViewLogic.SetViewNodes(SelectedNodes);
            }
            visible = true;
        }

        public void Hide()
        {
            visible = false;
            linksViewLogic.ConsiderAsHidden();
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

        public INode[] SelectedNodes
        {
            get { return selectedNodes; }
            set { 
                selectedNodes = value;
                if (visible)
                {
                    linksViewLogic.SetViewNodes(SelectedNodes);
                }
            }
        }

        protected void selectionManager_SelectionChanged(INode[] selection)
        {
            SelectedNodes = selection;
        }

        public void Refresh()
        {
            // Reassigning the cached nodes re-runs the setter, so a visible tab pushes them to the
            // view again, while a hidden tab only keeps them.
            SelectedNodes = selectedNodes;
        }

    }
}
