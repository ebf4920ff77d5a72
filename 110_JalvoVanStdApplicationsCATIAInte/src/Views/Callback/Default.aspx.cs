/*
 * Picks a host callback for the page by view mode and sends it. Page_Load takes the first segment
 * of the decoded host view parameter. For "O" or "ORO" it calls SendOpenCallback, and for "IC" or
 * "RC" it calls SendOnOpenExistingCallback. Both methods read the file id and component name from
 * the request, load them into callBack1 and apply it on load. Any other mode sends nothing.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using JalvoVan.Std.Foundation;
using JalvoVan.Std.Applications.WebEditor;
using JalvoVan.Std.Web;
using JalvoVan.Std.Web.External;
using JalvoVan.Std.Applications.CATIAIntegration;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Applications.CATIAIntegration.Views.Callback
{
	/// <summary>
	/// Summary description for Callback.
	/// </summary>
	public class Callback : JalvoVan.Std.Applications.CATIAIntegration.BasePage
	{
		#region Page Variables
		/// <summary>
		/// Created in InitializeComponent during OnInit with CloseWindow set to true, so it exists
		/// before Page_Load runs.
		/// </summary>
		protected JalvoVan.Std.Web.Callback callBack1;
		#endregion

		#region Page Handlers
		#region Page_Load
		private void Page_Load(object sender, System.EventArgs e)
		{
		    // Example: a parameter "IC%3Bx" decodes to "IC;x" and splits to "IC". A null or empty
		    // parameter yields an empty string, which matches no case.
		    string viewMode=Utilities.GetViewModeFromUrlParameter(AddOnManager.HostApplicationViewParameter);
		    switch (viewMode)
			{
				case "O":
				{
					//Fire the on open callback
					SendOpenCallback();
					break;
				}
				case "ORO":
				{
					SendOpenCallback();
					break;
				}
				case "IC":
				{
					SendOnOpenExistingCallback();
					break;
				}
				case "RC":
				{
					SendOnOpenExistingCallback();
					break;
				}
			}
		}
		#endregion
		#endregion
		#region Methods
		
		private void SendOpenCallback()
		{
			string customCallbackScript = string.Empty;
			// Read under the same ap.FID and ap.CN keys that
			// Utilities.RegisterRedirectToCallbackPage writes into the callback URL. A missing key
			// gives null.
			string fileId = this.Page.Request[JalvoVan.Std.Applications.CATIAIntegration.Views.Callback.Parameter.FileId];
			string componentName = this.Page.Request[JalvoVan.Std.Applications.CATIAIntegration.Views.Callback.Parameter.ComponentName];
			customCallbackScript = this.AddOnManager.CustomCallbackScript;
			
			// Uses the same event name as SendOnOpenExistingCallback, so every handled mode raises
			// the same client event.
			callBack1.EventName = "OnOpenExistingDocument";
			callBack1.Parameters.Add(JalvoVan.Std.Applications.CATIAIntegration.Views.Callback.Parameter.ComponentName, componentName);
			callBack1.Parameters.Add(JalvoVan.Std.Applications.CATIAIntegration.Views.Callback.Parameter.FileId, fileId);
			callBack1.CustomCallbackScript = customCallbackScript;			
			// Called last, after the event name, parameters and custom script are set.
			callBack1.ApplyOnLoadCallback();
		}

		
		private void SendOnOpenExistingCallback()
		{
			string customCallbackScript = string.Empty;
			string fileId = this.Page.Request[JalvoVan.Std.Applications.CATIAIntegration.Views.Callback.Parameter.FileId];
			string componentName = this.Page.Request[JalvoVan.Std.Applications.CATIAIntegration.Views.Callback.Parameter.ComponentName];
			customCallbackScript = this.AddOnManager.CustomCallbackScript;
			
			callBack1.EventName = "OnOpenExistingDocument";
			callBack1.Parameters.Add(JalvoVan.Std.Applications.CATIAIntegration.Views.Callback.Parameter.ComponentName, componentName);
			callBack1.Parameters.Add(JalvoVan.Std.Applications.CATIAIntegration.Views.Callback.Parameter.FileId, fileId);
			callBack1.CustomCallbackScript = customCallbackScript;			
			callBack1.ApplyOnLoadCallback();
		}

		
		#endregion
		#region Web Form Designer generated code
		/// <summary>
		/// Runs InitializeComponent before base.OnInit so that Page_Load is subscribed before Load
		/// fires.
		/// </summary>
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
			this.callBack1 = new JalvoVan.Std.Web.Callback();
			this.callBack1.CloseWindow = true;
			this.callBack1.EventName = "";
			this.callBack1.Page = this;
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
