/*
 * The listener classes are read from the environment and instantiated anew on every notification,
 * so the created and destroyed calls reach different instances. notifyCreated acts once per
 * portal: it marks the portal, subscribes to its destroy notification and tells the listeners. The
 * destroy callback then tells a fresh set of listeners.
 */
using com.quavanex.catjsystem;

namespace com.quavanex.catjdialog.catjdghtml
{
    /// <summary>
    /// The portal's life-cycle listeners: the classes named, ';'-separated, by the environment value
    /// CATPortalLifeCycleListeners learn of a portal at its first rendering and at its destruction.
    /// </summary>
    public partial class CATPortal_html
    {
        private const string CREATED = "CATPortal_html.Created";

        private static CATIPortalLifeCycleListener[] getListeners(CATSession iSession)
        {
            string names = iSession.getEnv().getValue("CATPortalLifeCycleListeners", "");
            java.util.Vector listeners = new java.util.Vector();
            // Entries are trimmed and blank ones skipped: " A; ;B " yields A and B, and an empty
            // value yields no listeners.
            foreach (string name in names.Split(';'))
                if (name.Trim().Length > 0)
                    listeners.addElement(CATServletManager.newInstance(name.Trim()));
            CATIPortalLifeCycleListener[] result = new CATIPortalLifeCycleListener[listeners.size()];
            listeners.copyInto(result);
            return result;
        }

        private void notifyCreated(CATPortal iPortal)
        {
            // The CREATED property makes later calls no-ops, so the destroy callback is added and
            // the listeners are told of creation only once per portal.
            if (iPortal.getProperty(CREATED) != null)
                return;
            iPortal.setProperty(CREATED, "true");
            iPortal.addCallback(iPortal.getDestroyNotification(), this, "onPortalDestroyed", null);
            foreach (CATIPortalLifeCycleListener listener in getListeners(iPortal.getSession()))
                listener.onCreatePortal(iPortal.getSession(), iPortal, null);
        }

        public virtual void onPortalDestroyed(CATDialog iDialog, CATNotification iNotification, object iData)
        {
            foreach (CATIPortalLifeCycleListener listener in getListeners(iDialog.getSession()))
                listener.onDestroyPortal(iDialog.getSession(), iDialog, null);
        }
    }
}
