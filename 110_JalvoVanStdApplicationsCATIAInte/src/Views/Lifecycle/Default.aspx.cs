/*
 * Redirects a lifecycle request from the integration client to the WebEditor lifecycle page, or
 * closes the window when the request ends an operation. On a first request, Page_Load either fires
 * the cancel callback through HandleEndOperation, or stores a back URL under "bus" in
 * ObjectStorage and then builds query parameters for the lifecycle URL. The stored back URL points
 * to LifeCycleBackUrl, which removes "bus" again and raises the same onCancel callback.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using JalvoVan.Std.Web;
using JalvoVan.Std.Foundation;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmUtil;

namespace JalvoVan.Std.Applications.CATIAIntegration.Views.Lifecycle
{
	public class Default : BasePage
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
            // Postbacks do nothing here; all work happens on the first request, which ends either
            // in a redirect or in an on-load callback.
            if (!IsPostBack)
			{
                // The end-operation check comes first, so a request for which
                // NeedToHandleEndOperation returns true is never redirected, whatever object
                // identifiers it also carries.
                if (Utilities.NeedToHandleEndOperation(Request.QueryString[Parameter.EndOperation]))
                {
                    HandleEndOperation();
                }
                else
                {
                    string piso = Request.QueryString[Parameter.StartIntegrationOperation];
                    if (piso == null)
                    {
                        piso = string.Empty;
                    }

                    // PageOutput is reused for two URLs, so its parameters are cleared before each
                    // one; the back URL is built with no parameters at all.
                    PageOutput.Parameters.Clear();
                    PageOutput.NavigateUrl =
                        string.Format(Constants.Url.LifeCycleBackUrl, ApplicationUtility.GetPagesExtension());

                    string busUrl = PageOutput.GenerateNavigateUrl();
                    // LifeCycleBackUrl removes the entry stored under this key when it loads.
                    ObjectStorage.Store("bus",
                            busUrl);

                    string lcUrl = String.Empty;

                    string fID = Request.QueryString[Parameter.FileId];
                    string compName = Request.QueryString[Parameter.ComponentName];
                    string operId = Request.QueryString[Parameter.OperationId];
                    string tId = Request.QueryString[Parameter.TicketId];
                    string dnslg = Request.QueryString[Parameter.DoNotShowLifeCycleGui];
                    string classId = Request.QueryString[Parameter.ClassId];
                    string objId = Request.QueryString[Parameter.ObjectId];
                    string lifecycleOperationId = Request.QueryString[Parameter.LifecycleOperationId];

                    PageOutput.Parameters.Clear();
                    PageOutput.NavigateUrl =
                        string.Format(WebEditor.Constants.Url.Lifecycle, ApplicationUtility.GetPagesExtension());
                    // Three cases are tried in order, each treating null and empty as absent:
                    // operId plus tId, then fID plus compName, then classId plus objId. If none
                    // match, the redirect goes to the lifecycle page with no parameters.
                    if ((operId != null) && (operId != string.Empty) &&
                        (tId != null) && (tId != string.Empty))
                    {
                        PageOutput.Parameters[Parameter.OperationId] = operId;
                        PageOutput.Parameters[Parameter.TicketId] = tId;
                        // Inside the operation case the file lookup is optional: operId and tId
                        // are forwarded even when fID or compName is missing or no object is
                        // found.
                        if ((fID != null) && (fID != string.Empty) &&
                            (compName != null) && (compName != string.Empty))
                        {
                            ISmClassMechanism classMechanism = SmSession.MetaInfo.get_ClassMechanism((int)SmObjectMechanismType.FileComponent);
                            ISmSessionUtil sessionUtil = SmSession.GetService("SmUtil.SmSessionUtil") as ISmSessionUtil;
                            // Resolves the file identity and component name to an object of the
                            // file-component mechanism; only its ClassId and ObjectId are passed
                            // on, together with the lifecycle operation id, which may be null.
                            ISmObject obj = sessionUtil.GetObjectByFileIdentityAndComponent(fID, compName, classMechanism, null);
                            if (obj != null)
                            {
                                PageOutput.Parameters[Parameter.ClassId] = obj.ClassId.ToString();
                                PageOutput.Parameters[Parameter.ObjectId] = obj.ObjectId.ToString();
                                PageOutput.Parameters[Parameter.LifecycleOperationId] = lifecycleOperationId;
                            }
                        }
                        // Here DNSLG is forwarded whenever present, unlike the file-only case
                        // below, where it is added only when the object lookup succeeds.
                        if ((dnslg != null) && (dnslg != string.Empty))
                        {
                            PageOutput.Parameters[Parameter.DoNotShowLifeCycleGui] = dnslg;
                        }
                    }
                    else if ((fID != null) && (fID != string.Empty) &&
                        (compName != null) && (compName != string.Empty))
                    {
                        ISmClassMechanism classMechanism = SmSession.MetaInfo.get_ClassMechanism((int)SmObjectMechanismType.FileComponent);
                        ISmSessionUtil sessionUtil = SmSession.GetService("SmUtil.SmSessionUtil") as ISmSessionUtil;
                        ISmObject obj = sessionUtil.GetObjectByFileIdentityAndComponent(fID, compName, classMechanism, null);
                        if (obj != null)
                        {
                            PageOutput.Parameters[Parameter.ClassId] = obj.ClassId.ToString();
                            PageOutput.Parameters[Parameter.ObjectId] = obj.ObjectId.ToString();
                            PageOutput.Parameters[Parameter.LifecycleOperationId] = lifecycleOperationId;
                            if ((dnslg != null) && (dnslg != string.Empty))
                            {
                                PageOutput.Parameters[Parameter.DoNotShowLifeCycleGui] = dnslg;
                            }
                        }
                    }
                    else if ((classId != null) && (classId != string.Empty) &&
                        (objId != null) && (objId != string.Empty))
                    {
                        PageOutput.Parameters[Parameter.ClassId] = classId;
                        PageOutput.Parameters[Parameter.ObjectId] = objId;
                        PageOutput.Parameters[Parameter.LifecycleOperationId] = lifecycleOperationId;
                        if ((dnslg != null) && (dnslg != string.Empty))
                        {
                            PageOutput.Parameters[Parameter.DoNotShowLifeCycleGui] = dnslg;
                        }
                    }
                    
                    lcUrl = PageOutput.GenerateNavigateUrl();

                    // Response.Redirect(string) ends the response, so nothing after it runs for
                    // this request.
                    Response.Redirect(lcUrl);
                }
			}
		}

		/// <summary>
		/// Registers an on-load callback that raises onCancel and closes the window, carrying the
		/// add-on manager's custom callback script.
		/// </summary>
		private void SendCancelCallBack()
		{
			JalvoVan.Std.Web.Callback cb = new JalvoVan.Std.Web.Callback();
			string customCallBackScript = string.Empty;

			customCallBackScript = AddOnManager.CustomCallbackScript;
			cb.Page						= this;
			cb.EventName				= "onCancel";
			cb.CloseWindow				= true;
			cb.CustomCallbackScript		= customCallBackScript;
			cb.ApplyOnLoadCallback();
		}

        /// <summary>
        /// Ending an operation is handled as a cancel: the window closes through the same onCancel
        /// callback that LifeCycleBackUrl sends.
        /// </summary>
        private void HandleEndOperation()
        {
            SendCancelCallBack();
        }

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent runs before base.OnInit so the Load handler is attached before the
		/// page reaches its load stage.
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
			this.components = new System.ComponentModel.Container();
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
