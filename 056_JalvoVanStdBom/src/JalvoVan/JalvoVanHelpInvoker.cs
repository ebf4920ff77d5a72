/*
 * Opens help for a context id through the GUI store obtained from the session's SmGUISrv service.
 */
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmGUISrv;

namespace JalvoVan.Std.Bom.JalvoVan
{
    public class JalvoVanHelpInvoker : IHelpInvoker
    {
        ISmRawGUIStore smGuiStore;
        SmSession smSession;
        
        public JalvoVanHelpInvoker(SmSession smSession)
        {
            this.smSession = smSession;
            // The service and store are resolved once here; a cast failure throws at construction
            // rather than when help is opened.
            ISmGUIServices smGUIServices = (ISmGUIServices)smSession.GetService("SmGUISrv.SmGUIServices");
            smGuiStore = (ISmRawGUIStore)smGUIServices.GUIStore;
        }

        #region IHelpInvoker Members

        public void InvokeHelp(int helpContext)
        {
            smGuiStore.OpenHelp(smSession, helpContext);
        }

        #endregion
    }
}
