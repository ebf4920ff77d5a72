/*
 * Module that connects the legacy catalog to the admin applet registry. Load registers a nested
 * loader with the IAdminApplets service. When that loader runs, it creates a LegacyLoader in the
 * parent work item. It then adds each returned applet both to that work item's items and to the
 * IAdminApplets collection.
 */
using System;
using JalvoVan.Std.Common.Infrastructure.ObjectBuilder;
using JalvoVan.Std.Common.Infrastructure.CompositeUI;
using JalvoVan.Std.Admin.Common;
using JalvoVan.Std.Admin.Legacy.LegacyCatalog;

namespace JalvoVan.Std.Admin.Legacy
{
    public class LegacyModule : ModuleInit
    {
        class LegacyAppletsLoader : IAdminAppletsLoader
        {
            public void Load(WorkItem parentWorkItem)
            {
                IAdminApplets applets = parentWorkItem.Services.Get<IAdminApplets>();
                LegacyLoader loader = parentWorkItem.Items.AddNew<LegacyLoader>();
                IAdminApplet[] legacyApplets = loader.Load();
                // A null result, from a missing catalog or a logged failure, adds nothing.
                if (legacyApplets != null)
                {
                    Array.ForEach(legacyApplets,
                        applet =>
                        {
                            parentWorkItem.Items.Add(applet);
                            applets.Add(applet);
                        }
                    );
                }
            }
        }

        private IAdminApplets applets;
        private WorkItem workItem;

        [ServiceDependency]
        public WorkItem WorkItem
        {
            get { return this.workItem; }
            set { this.workItem = value; }
        }

        [ServiceDependency(Required = true)]
        public IAdminApplets Applets
        {
            get { return this.applets; }
            set { this.applets = value; }
        }

        public override void Load()
        {
            // Base initialization runs before the loader is registered.
            base.Load();

            // The loader does no work here. It runs only when IAdminApplets invokes it with a
            // parent work item.
            WorkItem.Services.Get<IAdminApplets>().AddLoader(new LegacyAppletsLoader());
        }
    }
}
