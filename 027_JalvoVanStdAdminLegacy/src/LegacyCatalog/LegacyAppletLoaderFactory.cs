/*
 * Chooses the loader for one Applets node. A non-empty Assembly selects
 * LegacyAppletsAssemblyLoader, otherwise LegacyAppletsCOMLoader is used. Each call adds a new
 * loader to the work item's items.
 */
using JalvoVan.Std.Common.Infrastructure.CompositeUI;
using JalvoVan.Std.Common.Infrastructure.ObjectBuilder;

namespace JalvoVan.Std.Admin.Legacy.LegacyCatalog
{
    class LegacyAppletLoaderFactory
    {
        private WorkItem workItem;
        /// <summary>
        /// Must be set before Get is called; Get dereferences it.
        /// </summary>
        [Dependency]
        public WorkItem WorkItem
        {
            get { return this.workItem; }
            set { this.workItem = value; }
        }

        public ILegacyAppletsLoader Get(Applets applets)
        {
            if (!string.IsNullOrEmpty(applets.Assembly))
            {
                return WorkItem.Items.AddNew<LegacyAppletsAssemblyLoader>();
            }
            return WorkItem.Items.AddNew<LegacyAppletsCOMLoader>();
        }
    }
}
