using JalvoVan.Std.Bom.Editor.Interfaces;
using JalvoVan.Std.Bom.UI.Interfaces;

namespace JalvoVan.Std.Bom.Editor
{
    /// <summary>
    /// This class bridges filter changes to the context actions manager,
    /// so the context actions are collected again when the filter changes.
    /// </summary>
    public class FilterChangeHandler 
    {
        /// <summary>
        /// Collects actions again on each filter change.
        /// </summary>
        private IContextActionsManager manager;

        public FilterChangeHandler(IContextActionsManager manager, IFilterController controller)
        {
            this.manager = manager;
            // The subscription is never removed, so the controller keeps this handler alive.
            controller.OnFilterChanged += new FilterChangedEventHandler(controller_OnFilterChanged);
        }

        void controller_OnFilterChanged()
        {
            manager.CollectActions();
        }
    }
}
