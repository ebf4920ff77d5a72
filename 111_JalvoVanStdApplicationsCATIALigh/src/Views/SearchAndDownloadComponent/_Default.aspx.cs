using System;
using JalvoVan.Std.Web;
using JalvoVan.Std.Web.UI;
using JalvoVan.Std.FileStorageManager;
using JalvoVan.Std.Applications.WebEditor;
using JalvoVan.Std.Foundation;
using JalvoVan.Std.Foundation.Data;
using JalvoVan.Std.Web.External;

namespace JalvoVan.Std.Applications.CATIALightIntegration.Views.SearchAndDownloadComponent
{
    /// <summary>
    /// Redirects to the search view with the host application parameters.
    /// </summary>
    public partial class _Default :BasePage
    {
        #region Override Methods

        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // The designer wiring runs before the base OnInit so the Load handler is attached
            // before the page lifecycle continues.
            base.OnInit(e);
        }

        #endregion
        #region Event Handling Methods

        /// <summary>
        /// This is the page load event.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            string navigateUrl = string.Empty;
            // Only these five host parameters are carried over, always in this order; a missing
            // one is sent as an empty value, e.g. "ap.HAN=&ap.HAVP=..." rather than being dropped.
            string searchParamsUrl = "ap.HAN" + "=" + Request["ap.HAN"] + "&" +
                                   "ap.HAVP" + "=" + Request["ap.HAVP"] + "&" +
                                   "ap.AMS" + "=" + Request["ap.AMS"] + "&" +
                                   "ap.CS" + "=" + Request["ap.CS"] + "&" +
                                   "ap.STB" + "=" + Request["ap.STB"];
            // The query string is appended to the web editor's search view url, so the search page
            // receives the same host context the client sent here.
            navigateUrl = JalvoVan.Std.Applications.WebEditor.Constants.View.Searches + "?" + searchParamsUrl;

            // Response.Redirect ends the current response, so nothing after this call in the page
            // runs.
            Response.Redirect(navigateUrl);
        }

        #endregion

        #region Web Form Designer generated code

        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(Page_Load);
        }

        #endregion
    }
}
