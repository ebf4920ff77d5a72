/*
 * Forwards every request to a handler made once through Loader and kept in a public static field,
 * which the logon page may also fill before first use.
 */
using System.Web;
using System.Web.SessionState;

namespace ASPBootstrap
{
    public class IISHandler : IHttpHandler, IRequiresSessionState
    {
        static public IHttpHandler _handler;
        #region IHttpHandler Members

        public void ProcessRequest(HttpContext context)
        {
            if (_handler == null)
                _handler = (IHttpHandler)Loader.createInstance("CATJSystem.dll","com.quavanex.catjsystem.catjsydotnet.CATIISServletManager");
           _handler.ProcessRequest(context);
        }

        public bool IsReusable
        {
            // True because this wrapper keeps no per-request state.
            get { return true; }
        }

        #endregion
    }
}
