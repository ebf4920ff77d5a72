/*
 * Creates a module through Loader on first Init and hands the application to that module's Init;
 * Dispose does nothing.
 */
using System.Web;

namespace ASPBootstrap
{
    public class IISModule : IHttpModule
    {
        private IHttpModule _module;

        #region IHttpModule Members

        public void Init(HttpApplication application)
        {
            if (_module == null)
                _module = (IHttpModule)Loader.createInstance("CATJSystem.dll",
                    "com.quavanex.catjsystem.catjsydotnet.CATIISServletRedirect");
           _module.Init(application);
        }

       public void Dispose()
        {            
        }

        #endregion
    }
}
