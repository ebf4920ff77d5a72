using com.quavanex.catjsystem;
using com.quavanex.catjdialog;
using com.quavanex.PPRNBbase.utils;

namespace com.quavanex.PPRNBbase.init
{
    /// <summary>
    /// Class to listen to CATIA sessions and update the Session property on open and close of portals.
    /// </summary>
    public class PortalSecurityListener : CATIPortalLifeCycleListener
    {
        /// <summary>
        /// Monitor to trace activity.
        /// </summary>
        private static catjsystem.catjsymonitor.CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorFactory.getInstance().register("PPRNBbase");

        /// <summary>
        /// Method called when the portal is created.  Sets the Session property such that downstream services can
        /// determine in what portal they are executing.
        /// </summary>
        /// <param name="iSession">the current sessions.</param>
        /// <param name="iCommand">the portal command instance.</param>
        /// <param name="iGroups">the defined groups.</param>
        public virtual void onCreatePortal(CATSession iSession, CATDialog iCommand, string[] iGroups)
        {
            // Each create overwrites the session's current portal, so with nested portals the last
            // one created wins.
            string portalName = iCommand.getName();
            // _trace is static and not assigned here, so it must be set before any portal event
            // arrives.
            _trace.traceText("portal name=[" + portalName + "] being created");
            PPRPortalServices.setCurrentPortal(iSession, portalName);
        }

        /// <summary>
        /// Method called when the portal is destroyed.  Releases the Session property.
        /// </summary>
        /// <param name="iSession">the current sessions.</param>
        /// <param name="iCommand">the portal command instance.</param>
        /// <param name="iGroups">the defined groups.</param>
        public virtual void onDestroyPortal(CATSession iSession, CATDialog iCommand, string[] iGroups)
        {
            string portalName = iCommand.getName();
            _trace.traceText("portal name=[" + portalName + "] being destroyed");
            // Clears the current portal without checking that the destroyed portal is the one
            // recorded, so any destroy resets it to null.
            PPRPortalServices.setCurrentPortal(iSession, null);
        }
    }
}
