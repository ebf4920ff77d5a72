/*
 * Holds a static helper that reads the icons directory setting from the session's configuration.
 */
using System.IO;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Control = System.Windows.Forms.Control;
using JalvoVan.Std.Application.UnifiedFormDesigner.Logic;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Application.UnifiedFormDesigner.GUI
{
	public static class Utilities
   {
      public static string GetJalvoVanIconsLocation(ISmSession smSession)
      {
         ISmConfig smConfig = smSession.Config;
         // Returns the ICONS_DIR entry under the admin directory structure as stored, without
         // checking that the directory exists.
         return smConfig.get_Value(@"$Admin\Directory Structure\ICONS_DIR");
      }
   }
}
