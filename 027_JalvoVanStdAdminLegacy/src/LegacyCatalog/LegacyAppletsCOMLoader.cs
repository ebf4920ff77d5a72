/*
 * Loads applets backed by COM classes. The constructor registers CLSID and ProgID activators under
 * "classid" and "progid" in a MonikerFactory, which turns each Applet's Uri into a Type. An applet
 * whose Type or legacy information is null is skipped. Each one kept becomes a
 * LegacyAppletWorkItem, which is added to WorkItem.WorkItems and yielded lazily.
 */
using System;
using System.Collections.Generic;

namespace JalvoVan.Std.Admin.Legacy.LegacyCatalog
{
    class LegacyAppletsCOMLoader : LegacyAppletsLoader
    {
        MonikerFactory<Type> factory;

        public LegacyAppletsCOMLoader()
        {
            this.factory = new MonikerFactory<Type>();
            this.factory.Register<CLSIDActivator>("classid");
            this.factory.Register<ProgIDActivator>("progid");
        }

        private Type CreateTypeFromUri(string uri)
        {
            return factory.Create(uri);
        }

        public override IEnumerable<JalvoVan.Std.Admin.Common.IAdminApplet> Load(Applets applets)
        {
            foreach (Applet a in applets.Applet)
            {
                var t = CreateTypeFromUri(a.Uri);
                if (t != null)
                {
                    var info = GetLegacyInformation(a, t);
                    if (info != null)
                    {
                        var workItem =
                            new LegacyAppletWorkItem(info, t);
                        WorkItem.WorkItems.Add(workItem);
                        yield return workItem;
                    }
                }
            }
        }

        class CLSIDActivator : IMonikerActivator<Type>
        {
            /// <summary>
            /// A value that does not parse as a GUID returns null, so that applet is skipped. A
            /// well-formed CLSID that cannot be resolved throws instead, because throwOnError is
            /// true.
            /// </summary>
            public Type Create(string value)
            {
                Guid clsid;
                try
                {
                    clsid = new Guid(value);
                }
                catch
                {
                    return null;
                }
                return Type.GetTypeFromCLSID(clsid, true);
            }
        }

        class ProgIDActivator : IMonikerActivator<Type>
        {
            public Type Create(string value)
            {
                // Returns null for an unknown ProgID, which makes Load skip the applet.
                return Type.GetTypeFromProgID(value);
            }
        }

        
    }
}
