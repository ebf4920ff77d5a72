/*
 * Loads applets whose types live in the .NET assembly named by the node's Assembly attribute. The
 * path is resolved and the assembly loaded with Assembly.LoadFrom. Each Applet's Uri is then
 * looked up as a type name, and each one with legacy information is wrapped in a
 * LegacyAppletWorkItem, registered and yielded.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Admin.Legacy.Interfaces;
using System.IO;

namespace JalvoVan.Std.Admin.Legacy.LegacyCatalog
{
    class LegacyAppletsAssemblyLoader : LegacyAppletsLoader
    {
        /// <summary>
        /// A file that exists relative to the current directory wins. Otherwise a rooted path is
        /// normalized as it is, and a relative one is resolved against the application base
        /// directory, so a missing "Tools\a.dll" becomes BaseDirectory\Tools\a.dll.
        /// </summary>
        private string GetAppletFileName(Applets applets)
        {
            string result = applets.Assembly;
            if (File.Exists(result))
            {
                return Path.GetFullPath(result);
            }
            else
            {
                if (Path.IsPathRooted(result))
                {
                    return Path.GetFullPath(result);
                }
                else
                {
                    result = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, result);
                }
                return Path.GetFullPath(result);
            }
        }

        public override IEnumerable<JalvoVan.Std.Admin.Common.IAdminApplet> Load(Applets applets)
        {
            var path = GetAppletFileName(applets);
            // If the file is missing, the loader yields nothing and raises no error.
            if (File.Exists(path))
            {
                var assembly = Assembly.LoadFrom(path);
                foreach (Applet a in applets.Applet)
                {
                    Type t = null; ILegacyAppletInformation info = null;
                    // GetType ignores case and throws on an unknown name rather than returning
                    // null; that exception surfaces while the caller enumerates.
                    if (((t = assembly.GetType(a.Uri, true, true)) != null) &&
                        ((info = GetLegacyInformation(a, t)) != null))
                    {
                        var workItem =
                            new LegacyAppletWorkItem(info, t);
                        WorkItem.WorkItems.Add(workItem);
                        // Work items are created and registered only as the sequence is
                        // enumerated.
                        yield return workItem;
                    }
                }
            }
        }



    }
}
