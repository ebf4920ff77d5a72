using System;
using System.Reflection;
using JalvoVan.Std.Admin.Legacy.Interfaces;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Admin.Legacy.LegacyCatalog
{
    static class AppletActivator
    {

        /// <summary>
        /// Creates an instance of appletType through its parameterless constructor and returns null
        /// if that instance is not an ILegacyTool. For each name in applet.Properties, it copies
        /// applet[name] as a string onto the matching writable property.
        /// </summary>
        public static ILegacyTool Create(ILegacyAppletInformation applet, Type appletType)
        {
            var tool = Activator.CreateInstance(appletType) as ILegacyTool;
            if (tool == null)
            {
                return null;
            }

            foreach (string name in applet.Properties)
            {
                PropertyInfo p = appletType.GetProperty(name);
                // Read-only properties are skipped without error.
                if (p.CanWrite)
                {
                    var value = applet[name];
                    p.SetValue(tool, value, null);
                }
            }
            return tool;
        }
    }
}
