/*
 * Tab for the details view. Rather than caching a selection, it connects the detail view logic as
 * a listener to both the node management and the selection manager while the tab is shown. Hide
 * disconnects both, so the view receives node and selection notifications only while the tab is
 * visible.
 */
using System;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    public class BaseDetailsTab : ITab
    {
        protected IDetailViewUILogic detailViewUILogic;
        protected INodeManagement nodeManagement;
        private readonly ISelectionManager selectionManager;
        protected Boolean visible;

        public BaseDetailsTab(INodeManagement nodeManagement, 
            ISelectionManager selectionManager, 
            IDetailViewUILogic detailViewUILogic)
        {
            this.detailViewUILogic = detailViewUILogic;
            this.nodeManagement = nodeManagement;
            this.selectionManager = selectionManager;
        }

        public String Name
        {
            get { return "tabDetails"; }
        }

        public String Caption
        {
            get { return "Details"; }
        }

        public Boolean Visible
        {
            // Reports whether the tab is currently shown, as set by Show and Hide.
            get { return visible; }
        }

        public void Show()
        {
            // Registers the view with both sources. Hide must undo both registrations, so any
            // source added here needs a matching unregister in Hide.
            nodeManagement.RegisterListener(detailViewUILogic);
            selectionManager.RegisterListener(detailViewUILogic);
            visible = true;
        }

        public void Hide()
        {
            // The visible flag is cleared before unregistering, the reverse of Show, which sets it
            // after registering.
            visible = false;
            nodeManagement.UnregisterListener(detailViewUILogic);
            selectionManager.UnregisterListener(detailViewUILogic);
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
