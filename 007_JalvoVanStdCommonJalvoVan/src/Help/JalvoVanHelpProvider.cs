/*
 * Opens the host application's help for a given context, using the GUI services object fetched
 * from the session when the provider is built. The string context is mapped to an integer by an
 * overridable hook, which here always yields -1.
 */
using JalvoVan.Std.Common.Interfaces.Help;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmGUISrv;

namespace JalvoVan.Std.Common.JalvoVan.Help
{
    public class JalvoVanHelpProvider : IHelpProvider
    {
        private readonly ISmGUIServices smGuiServices;

        public JalvoVanHelpProvider(ISmSession smSession)
        {
            smGuiServices = (ISmGUIServices)smSession.GetService("SmGUISrv.SmGUIServices");
        }

        public void OpenHelp(string helpContext)
        {
            int jalvovanHelpContext = GetJalvovanHelpContext(helpContext);
            ((ISmRawGUIStore)smGuiServices.GUIStore).OpenHelp((SmSession)null, jalvovanHelpContext);
        }

        protected virtual int GetJalvovanHelpContext(string helpContext)
        {
            return -1;
        }
    }
}
