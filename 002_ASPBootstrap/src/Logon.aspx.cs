using System;
using System.Reflection;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace ASPBootstrap
{
    public class Logon : System.Web.UI.Page
    {
        /// <summary>
        /// Held only so the logon type is loaded; authenticate is static and invoked with no
        /// instance.
        /// </summary>
        static private Page _page;
        static private MethodInfo _authenticate;
        
        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }
		
        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {    
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion

        private void Page_Load(object sender, System.EventArgs e)
        {
			// Lookups run once per AppDomain, and afterwards only the cached method is invoked.
			if(_authenticate == null)
			{
				// The servlet manager must exist and be initialized before authenticate runs, even
				// if no request has reached IISHandler yet.
				if (IISHandler._handler==null)
			    {
				   IISHandler._handler=(System.Web.IHttpHandler)Loader.createInstance("CATJSystem.dll","com.quavanex.catjsystem.catjsydotnet.CATIISServletManager");
				   MethodInfo init=IISHandler._handler.GetType().GetMethod("init",BindingFlags.Static | BindingFlags.Public);
				   //force servlet manager initialization
				   try
				   {
					   // Failure here is only logged, so authentication still proceeds against a
					   // possibly uninitialized manager.
					   init.Invoke(null,new object[]{});
				   }
				   catch(System.Exception x)
				   {
					   System.Console.WriteLine(x);
				   }
			    }


			   //create singleton
               _page=(System.Web.UI.Page)Loader.createInstance("PLMSecSSODOTNET.dll","com.quavanex.plmsecssodotnet.logon");
               //cache method
               _authenticate=_page.GetType().GetMethod("authenticate",BindingFlags.Static | BindingFlags.Public);
			}
			try
			{
			   // Exceptions are written to the console and swallowed, so a failed logon gives no
			   // error page.
			   _authenticate.Invoke(null,new object[]{Request,Response});
			}
			catch(System.Exception x)
			{
				System.Console.WriteLine(x);
			}
        }
    }
}
