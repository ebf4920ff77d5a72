using System;
using JalvoVan.Std.Web;
using JalvoVan.Std.Applications.WebEditor.Data;
using LeadingObject = JalvoVan.Std.Applications.WebEditor.Data.LeadingObject;

namespace JalvoVan.Std.Applications.CATIAIntegration.Views.Save
{
	/// <summary>
	/// Redirects to the correct page, according to the necessary operation.
	/// </summary>
	public class Default : Applications.WebEditor.BaseDefaultPage
    {
        #region Event Handlers
        /// <summary>
        /// Page is loaded.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event's args.</param>
		private void Page_Load(object sender, System.EventArgs e)
		{
        }
		#endregion

		#region Consts
		/// <summary>
		/// Returns Save Url.
		/// </summary>
		protected string SaveUrl 
		{
			get
			{
				// The save page URL is formed with the current pages extension and carries the
				// frame parameters of this page's input.
				return PageInput.CreateFrameUrl(string.Format(Constants.Url.Save, ApplicationUtility.GetPagesExtension()));
			}
		}

        /// <summary>
        /// The name of the ContextIndicator frame.
        /// </summary>
        protected string ContextIndicatorFrameName
        {
            get
            {
                // Frame names come from the page input so each dialog instance gets its own frame
                // name.
                return PageInput.CreateFrameName("ContextIndicator");
            }
        }

        /// <summary>
        /// Returns the url of the ContextIndicator page.
        /// </summary>
        protected string ContextIndicatorUrl
        {
            get
            {
                // Built the same way as SaveUrl, so both frames share this page's input
                // parameters.
                return PageInput.CreateFrameUrl(string.Format(Constants.Url.SaveContextIndicator, ApplicationUtility.GetPagesExtension()));
            }
        }

        /// <summary>
        /// Returns the name of the Save frame.
        /// </summary>
        protected string SaveFrameName
        {
            get
            {
                return Constants.Frame.Save;
            }
        }
		#endregion

        #region GetSaveAsTitle
        /// <summary>
        /// Returns the title according to the leading object.
        /// </summary>
        protected string GetPageTitle
        {
            get
            {
                // The title is taken from the shared save title helper, not from this page's query
                // string.
                return Utilities.GetSavePageTitle();
            }
        }

		#endregion

		#region Web Form Designer generated code
		/// <summary>
		/// Initializes the container.
		/// </summary>
		/// <param name="e">Event.</param>
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
        
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion
    }
}
