/*
 * Frameset page for the CATIA save dialog that supplies names and URLs for three frames: the
 * project manager, the object profile card in the right frame and the context indicator. Each URL
 * formats a page path with the configured pages extension and passes it through
 * PageInput.CreateFrameUrl. The title comes from Utilities.GetSavePageTitle.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using JalvoVan.Std.Applications.WebEditor;
namespace JalvoVan.Std.Applications.CATIAIntegration.Views.SaveProjectManager
{
	public class _Default : BaseDefaultPage
	{
		

		/// <summary>
		/// No load work is needed; every value is computed when its property is read.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		
		protected string ProjectManagerFrameName
		{
			get
			{
				return Constants.Frame.ProjectManager;
			}
		}

		protected string ProjectManagerUrl
		{
			get
			{
                // Built anew from PageInput on each read.
                string projectManagerUrl = PageInput.CreateFrameUrl(string.Format(Constants.Url.ProjectManager, 
                        JalvoVan.Std.Web.ApplicationUtility.GetPagesExtension()));
				return projectManagerUrl;
			}
		}

		protected string ProfileCardFrameName
		{
			get
			{
				return "Right";
			}
		}

		protected string ProfileCardUrl
		{
			get
			{
				string profileCardUrl = PageInput.CreateFrameUrl(
                    string.Format(WebEditor.Constants.Url.ObjectProfileCard, JalvoVan.Std.Web.ApplicationUtility.GetPagesExtension()));
                return profileCardUrl;
			}
		}

		protected string ContextIndicatorFrameName
		{
			get
			{
				return "ContextIndicator";
			}
		}

		protected string ContextIndicatorUrl
		{
			get
			{
				// The path comes from this application's Constants, unlike the profile card path,
				// which comes from WebEditor.Constants.
				string contextIndicatorUrl = 
					PageInput.CreateFrameUrl(string.Format(Constants.Url.ProjectManagerContextIndicator, 
                        JalvoVan.Std.Web.ApplicationUtility.GetPagesExtension()));
				return contextIndicatorUrl;
			}
		}

		protected string GetPageTitle
		{
			get
			{
				return Utilities.GetSavePageTitle();
			}
		}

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
