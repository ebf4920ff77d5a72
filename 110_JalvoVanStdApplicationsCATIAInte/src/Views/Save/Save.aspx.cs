/*
 * Backs a page that hosts the Save web control for a CATIA integration save. On the first request,
 * Page_Load reads query-string values and checks that the integration name is present. It then
 * copies flags and an optional project and folder link onto the control, shows labels describing
 * the linked objects, restores tree data from state and binds the control. The Save control raises
 * RequestConfirmation, SaveComplete or Cancel, and each handler configures CallBack1 with an event
 * name, parameters and the add-on custom script before applying it. SaveComplete also stores the
 * returned tree data in state under the ticket id.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Web;
using JalvoVan.Std.Web.UI.WebControls.Save;
using SFDI = JalvoVan.Std.Foundation.Data.DisplayAttributes;
using SFDU = JalvoVan.Std.Foundation.Data.Utilities;
using SFIO = JalvoVan.Std.Foundation.Integration.Objects;
using SFSU = JalvoVan.Std.Foundation.SessionUtility;

namespace JalvoVan.Std.Applications.CATIAIntegration.Views.Save
{
	public class Save : JalvoVan.Std.Applications.CATIAIntegration.BasePage
	{

        /// <summary>
        /// ASP.NET fills these protected fields from the page markup by matching their names to
        /// control ids, so renaming one here breaks that link.
        /// </summary>
        protected JalvoVan.Std.Web.UI.WebControls.Save.Save Save1;
        protected System.Web.UI.WebControls.Label lblLinkToProject;
        protected System.Web.UI.WebControls.Label lblLinkToFolder;
        protected HtmlTableRow linkToProjectRow;
        protected HtmlTableRow linkToFolderRow;
        protected JalvoVan.Std.Web.Callback CallBack1;

        /// <summary>
        /// These hold link ids from the query string so the IsLink*Needed helpers can test them.
        /// They are set only on the first request and stay empty on postbacks.
        /// </summary>
        private string linkedToProjectClassId = string.Empty;
        private string linkedToProjectObjectId = string.Empty;
        private string linkedToFolderClassId = string.Empty;
        private string linkedToFolderObjectId = string.Empty;

        private void Page_Load(object sender, System.EventArgs e)
        {
            // On postbacks none of this setup runs; only the Save control event handlers below
            // act.
            if (!IsPostBack)
            {
                // The request contains:
                string packageId = Request["ap.TID"];
                string treeObjectId = Request["ap.OID"];
                string integrationName = Request["ap.HAN"];
                string linkClassId = Request["LinkCID"];
                string performSaveString = Request["PS"];
                string addToDesktopString = Request["ATD"];

                // ap.HAN is the only mandatory parameter. A missing one raises an
                // ArgumentException that names it, while an empty value passes this check.
                if (integrationName == null)
                {
                    throw new ArgumentException(string.Format("{0} must have value.", "ap.HAN"), "ap.HAN");
                }
                // A missing package id becomes an empty string, so the state lookup and
                // Save1.PackageId never receive null.
                if (packageId == null)
                {
                    packageId = string.Empty;
                }

                linkedToProjectClassId = Request["LTPCID"];
                linkedToProjectObjectId = Request["LTPOID"];
                linkedToFolderClassId = Request["LTFCID"];
                linkedToFolderObjectId = Request["LTFOID"];

                lblLinkToProject.Visible = false;
                lblLinkToFolder.Visible = false;

                // Setting the save control properties gotten from the Request.
                if (performSaveString != null && performSaveString != string.Empty)
                {
                    // The comparison ignores case, so "True" or "TRUE" enables the flag. Any other
                    // value leaves the property as the control already had it.
                    if (performSaveString.ToLower() == "true")
                    {
                        this.Save1.PerformSave = true;
                    }
                }
                if (addToDesktopString != null && addToDesktopString != string.Empty)
                {
                    if (addToDesktopString.ToLower() == "true")
                    {
                        this.Save1.AddToDesktop = true;
                    }
                }
                if (linkClassId != null && linkClassId != string.Empty)
                {
                    // Convert.ToInt16 throws FormatException for non-numeric text and
                    // OverflowException outside -32768..32767; for example, "40000" overflows.
                    this.Save1.LinkClassId = System.Convert.ToInt16(linkClassId);
                }

                #region Set and display the root object and folder objects.
                
                // Link to project
                if (IsLinkToProjectNeeded())
                {
                    // When IsLinkToProjectNeeded returns false, it also hides linkToProjectRow.
                    // The ids are assigned to the control even if the object lookup below returns
                    // null.
                    Save1.LinkToRootObject.ClassId = System.Convert.ToInt16(linkedToProjectClassId);
                    Save1.LinkToRootObject.ObjectId = System.Convert.ToInt32(linkedToProjectObjectId);
                    ISmObject linkedProject = (ISmObject)ObjectCache.GetObject(SFSU.SmSession, System.Convert.ToInt32(linkedToProjectClassId), System.Convert.ToInt32(linkedToProjectObjectId)); 
                    // A null lookup leaves lblLinkToProject hidden, as it was set earlier.
                    if (linkedProject != null)
                    {
                        lblLinkToProject.Visible = true;
                        string projectDescription = SFDU.GetObjectDescription(linkedProject, Foundation.Data.DisplayAttributes.Context.SingleObjectRsAttribute);
                        Object[] projectLinkArgs = new Object[1];
                        projectLinkArgs.SetValue(projectDescription, 0);
                        // Once its description has been read, the object is removed from
                        // ObjectCache for this session.
                        ObjectCache.RemoveObject(SFSU.SmSession, System.Convert.ToInt16(linkedToProjectClassId), System.Convert.ToInt32(linkedToProjectObjectId));
                        // The single argument fills {0}, so a project described as "P-100" yields
                        // "Link to project: P-100" as HTML.
                        lblLinkToProject.Text = JalvoVan.Std.Web.NlsUtility.GetTranslatedFormatMessageToHtml("jalvovan.std.NLS.Controls.AddOn.Catia", "LBLLINKTOPROJECT", "Link to project: {0}", projectLinkArgs);
                    }
                }

                // Link to folder
                if (IsLinkToFolderNeeded())
                {
                    Save1.LinkToFolderObject.ClassId = System.Convert.ToInt16(linkedToFolderClassId);
                    Save1.LinkToFolderObject.ObjectId = System.Convert.ToInt32(linkedToFolderObjectId);
                    ISmObject folder = (ISmObject)ObjectCache.GetObject(SFSU.SmSession, System.Convert.ToInt32(linkedToFolderClassId), System.Convert.ToInt32(linkedToFolderObjectId));
                    if (folder != null)
                    {
                        lblLinkToFolder.Visible = true;
                        string folderDescription = SFDU.GetObjectDescription(folder, Foundation.Data.DisplayAttributes.Context.SingleObjectRsAttribute);
                        Object[] folderLinkArgs = new Object[1];
                        folderLinkArgs.SetValue(folderDescription, 0);
                        ObjectCache.RemoveObject(SFSU.SmSession, System.Convert.ToInt16(linkedToFolderClassId), System.Convert.ToInt32(linkedToFolderObjectId));
                        lblLinkToFolder.Text = JalvoVan.Std.Web.NlsUtility.GetTranslatedFormatMessageToHtml("LBLLINKTOFOLDER", "Link to folder: {0}", folderLinkArgs);
                    }
                }
                else
                {
                    // Without a folder link, the label is still made visible, with the {0}
                    // placeholder replaced by an empty string, leaving "Link to folder: ".
                    lblLinkToFolder.Visible = true;
                    lblLinkToFolder.Text = NlsUtility.GetTranslatedMessageToHtml("jalvovan.std.NLS.Controls.AddOn.Catia", "LBLLINKTOFOLDER", "Link to folder: {0}").Replace("{0}", String.Empty);
                }

                #endregion

                DisplayBusySignal(false);

                // Setting the TreeData from the state.
                SFIO.TreeData treeData = WebEditor.Utilities.LoadTreeDataFromState(packageId);
                // If no tree data is stored for this package id, an empty TreeData is used, so the
                // control is never given null.
                if (treeData == null)
                {
                    treeData = new SFIO.TreeData();
                }


                // Do the event linkage and data binding.
                Save1.TreeData = treeData;
                Save1.PackageId = packageId;
                // OperationId is set only when ap.OID is present; otherwise the control keeps its
                // own value.
                if (treeObjectId != null)
                {
                    Save1.OperationId = treeObjectId;
                }
                Save1.IntegrationName = integrationName;
                Save1.ConfirmOk = true;

                // DataBind comes after every property assignment, so the control binds with the
                // final values.
                Save1.DataBind();

                RegisterHideBusySignalScript();

            }
        }

        /// <summary>
        /// Returns true only when both project ids are non-empty, the class id differs from its
        /// excluded string and the object id differs from its own. Otherwise it hides the whole
        /// project row as a side effect.
        /// </summary>
        private bool IsLinkToProjectNeeded()
        {
            if (linkedToProjectClassId != null && linkedToProjectClassId != string.Empty &&
                linkedToProjectObjectId != null && linkedToProjectObjectId != string.Empty &&
                linkedToProjectClassId != "S_001" && linkedToProjectObjectId != "S_002")
            {
                return true;
            }
            linkToProjectRow.Visible = false;

            return false;
        }

        /// <summary>
        /// This is the same test for the folder ids, and it hides linkToFolderRow when the test
        /// fails.
        /// </summary>
        private bool IsLinkToFolderNeeded()
        {
            if (linkedToFolderClassId != null && linkedToFolderClassId != string.Empty &&
                linkedToFolderObjectId != null && linkedToFolderObjectId != string.Empty &&
                linkedToFolderClassId != "S_003" && linkedToFolderObjectId != "S_004")
            {
                return true;
            }
            linkToFolderRow.Visible = false;

            return false;
        }

        /// <summary>
        /// Handle the <see cref="JalvoVan.Std.Web.UI.WebControls.Save.Save.RequestConfirmation"/>
        /// event to do operations here.
        /// </summary>
        private void Save1_RequestConfirmation(object sender, RequestConfirmationEventArgs e)
        {
            string customCallbackScript = string.Empty;

            // Each handler reads AddOnManager.CustomCallbackScript at event time and passes it to
            // the callback.
            customCallbackScript = AddOnManager.CustomCallbackScript;

            CallBack1.EventName = "onSaveRequestConfirm";
            // TicketId is URL-encoded before being added as a parameter, while OperationId is
            // added unchanged.
            CallBack1.Parameters.Add("TicketId", HttpUtility.UrlEncode(e.TicketId));
            CallBack1.Parameters.Add("OperationId", e.OperationId);

            CallBack1.CloseWindow = true;
            CallBack1.CustomCallbackScript = customCallbackScript;
            // ApplyOnLoadCallback is called last, after the event name, parameters, CloseWindow
            // and script have all been set.
            CallBack1.ApplyOnLoadCallback();
        }
        
        /// <summary>
        /// Handle the <see cref="JalvoVan.Std.Web.UI.WebControls.Save.Save.SaveComplete"/>
        /// event to do operations here.
        /// </summary>
        private void Save1_SaveComplete(object sender, SaveCompleteEventArgs e)
        {
            string customCallbackScript = string.Empty;

            customCallbackScript = AddOnManager.CustomCallbackScript;
            // The serialized tree from the event is parsed into a new TreeData and saved to state
            // keyed by the ticket id, so a later load with that key can restore it.
            string treeDataString = e.TreeDataSerialized;
            SFIO.TreeData treeData = new SFIO.TreeData();
            treeData.FromString(treeDataString);
            WebEditor.Utilities.SaveTreeDataState(e.TicketId, treeData);
            CallBack1.EventName = "onSaveComplete";
            CallBack1.Parameters.Add("TicketId", HttpUtility.UrlEncode(e.TicketId));
            CallBack1.CloseWindow = true;
            CallBack1.CustomCallbackScript = customCallbackScript;
            CallBack1.ApplyOnLoadCallback();
        }

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // InitializeComponent runs before base.OnInit, so the Load handler and the Save
            // control handlers are attached before those events can be raised.
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.CallBack1 = new JalvoVan.Std.Web.Callback();
            
            // 
            // CallBack1
            // 
            this.CallBack1.CloseWindow = false;
            this.CallBack1.CustomCallbackScript = "";
            this.CallBack1.EventName = "";
            this.CallBack1.Page = this;
            this.CallBack1.Page = this;

            this.Save1.Cancel += new EventHandler(Save1_Cancel);
            this.Save1.RequestConfirmation += new JalvoVan.Std.Web.UI.WebControls.Save.RequestConfirmationEventHandler(this.Save1_RequestConfirmation);
            this.Save1.SaveComplete += new JalvoVan.Std.Web.UI.WebControls.Save.SaveCompleteEventHandler(this.Save1_SaveComplete);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion

        private void Save1_Cancel(object sender, System.EventArgs e)
        {
            string customCallbackScript = string.Empty;

            customCallbackScript = AddOnManager.CustomCallbackScript;

            // Cancel adds no parameters, only the event name, and otherwise sets CloseWindow and
            // the custom script like the other handlers.
            CallBack1.EventName = "onCancel";
            CallBack1.CloseWindow = true;
            CallBack1.CustomCallbackScript = customCallbackScript;
            CallBack1.ApplyOnLoadCallback();
        }
	}
}
