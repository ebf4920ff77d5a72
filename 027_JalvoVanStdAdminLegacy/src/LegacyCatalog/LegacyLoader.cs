/*
 * Reads the "LegacyApplets" configuration section and turns its Applets tree into admin applets.
 * If reading the catalog fails, the error is wrapped and thrown to the caller. If building the
 * applets fails, the error is written to the event log and Load returns null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalvoVan.Std.Common.Infrastructure.CompositeUI;
using JalvoVan.Std.Common.Infrastructure.ObjectBuilder;
using JalvoVan.Std.Admin.Common;
using System.Diagnostics;

namespace JalvoVan.Std.Admin.Legacy.LegacyCatalog
{
    class LegacyLoader
    {
        private LegacyAppletLoaderFactory factory;
        private IConfigurationService configurationService;

        private LegacyApplets LoadLegacyCatalog()
        {
            try
            {
                return configurationService.GetConfiguration<LegacyApplets>("LegacyApplets");
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while reading the legacy catalog.", ex);
            }
        }

        /// <summary>
        /// Works depth-first, with a node's own applets placed before those of its children. For
        /// example, a root with applets A and B and one child holding C gives [A, B, C].
        /// </summary>
        private IAdminApplet[] LoadApplets(Applets applets)
        {
            var result = new List<IAdminApplet>();
            ILegacyAppletsLoader loader = factory.Get(applets);
            // AddRange enumerates the lazy loader. Type lookups run and work items are registered
            // here, so their exceptions reach the try in Load.
            result.AddRange(loader.Load(applets));
            if (applets.AppletsItems != null)
            {
                Array.ForEach(applets.AppletsItems, a => result.AddRange(LoadApplets(a)));
            }
            return result.ToArray();
        }

        /// <summary>
        /// Needs an IConfigurationService among the work item's services. The factory comes from
        /// Items.AddNew; nothing else sets its WorkItem property.
        /// </summary>
        [InjectionConstructor]
        public LegacyLoader(WorkItem workItem)
        {
            this.configurationService = workItem.Services.Get<IConfigurationService>();
            this.factory = workItem.Items.AddNew<LegacyAppletLoaderFactory>();
        }

        public IAdminApplet[] Load()
        {
            LegacyApplets legacyApplets = LoadLegacyCatalog();
            // A null catalog makes Load return null without logging.
            if (legacyApplets != null)
            {
                try
                {
                    return LoadApplets(legacyApplets.Applets);
                }
                catch (Exception x)
                {
                    // The exception is logged and swallowed, and execution falls through to return
                    // null.
                    EventLog.WriteEntry("JalvoVan Admin Conosle", x.ToString(), EventLogEntryType.Error);
                }
            }
            
            return null;
        }
    }
}
