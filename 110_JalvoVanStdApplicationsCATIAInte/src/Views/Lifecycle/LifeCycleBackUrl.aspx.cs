using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using JalvoVan.Std.Web;
using JalvoVan.Std.Applications.WebEditor;

namespace JalvoVan.Std.Applications.CATIAIntegration.Views.Lifecycle
{
	/// <summary>
	/// Target of the stored "bus" URL: when the lifecycle editor returns here, the stored URL is
	/// dropped and the window closes with an onCancel event.
	/// </summary>
	public class LifeCycleBackUrl : BasePage
	{
        protected JalvoVan.Std.Web.Callback callback1;

		private void Page_Load(object sender, System.EventArgs e)
		{
            // Removed first so a stale return URL is not reused by a later lifecycle operation in
            // the same session.
            ObjectStorage.Remove("bus");
            string customCallBackScript = string.Empty;

			customCallBackScript = AddOnManager.CustomCallbackScript;
            // Overrides the designer defaults set in InitializeComponent, which leave CloseWindow
            // false and EventName empty.
            callback1.Page = this;
            callback1.EventName = "onCancel";
			callback1.CloseWindow = true;
            callback1.CustomCallbackScript = customCallBackScript;
            callback1.ApplyOnLoadCallback();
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
            this.callback1 = new JalvoVan.Std.Web.Callback();
            this.callback1.CloseWindow = false;
            this.callback1.EventName = "";
            this.callback1.Page = this;
            this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
