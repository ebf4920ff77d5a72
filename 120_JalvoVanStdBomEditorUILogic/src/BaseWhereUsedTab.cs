/*
 * Tab captioned Where Used that feeds the currently selected nodes into a links view. Selection
 * changes arrive through the exposed delegate and go to the SelectedNodes setter. The setter
 * caches them and forwards them to the view only while the tab is visible. Show forwards the
 * cached nodes after marking the tab visible, and Hide tells the view to treat itself as hidden.
 */
using System;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Editor.UI.Logic;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    public class BaseWhereUsedTab : ISelectionManagerListener, ITab
    {
        protected ILinksViewLogic whereUsedLogic;
        /// <summary>
        /// Null until the first selection change, and while it is null Show leaves the view as it
        /// was.
        /// </summary>
        private INode[] selectedNodes;
        private Boolean visible;

        protected SelectionChangedEventHandler selectionChangedEventHandler;

        public BaseWhereUsedTab(ILinksViewLogic whereUsedLogic)
        {
            this.whereUsedLogic = whereUsedLogic;
            // Created once in the constructor, so SelectionChangedEventHandler always yields the
            // same delegate.
            selectionChangedEventHandler = delegate(INode[] selection) {
                this.selectionManager_SelectionChanged(selection);
            };
        }

        public String Name
        {
            get { return "tabWhereUsed"; }
        }

        public Boolean Visible
        {
            get { return visible; }
        }

        public String Caption
        {
            get { return "Where Used"; }
        }

        public void Show()
        {
            // Unlike BaseComposedOfTab, this tab sets visible first. The explicit call below still
            // does the forwarding, because Show does not go through the setter.
            visible = true;
            if (SelectedNodes != null)
            {
                whereUsedLogic.SetViewNodes(SelectedNodes);
            }
        }

        public void Hide()
        {
            visible = false;
            whereUsedLogic.ConsiderAsHidden();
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
                    whereUsedLogic.SetViewNodes(SelectedNodes);
                }
            }
        }

        protected void selectionManager_SelectionChanged(INode[] selection)
        {
            SelectedNodes = selection;
        }

    }
}
