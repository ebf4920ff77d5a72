using System;
using JalvoVan.Std.Web;
using JalvoVan.Std.Web.UI.WebControls.ContextIndicator;
using JalvoVan.Std.Web.UI.WebControls.Commands;
using JalvoVan.Std.Foundation.Data;
using JalvoVan.Std.Interop.JalvoVan.SmartMenu;
using JalvoVan.Std.Applications.WebEditor.Data;
using LeadingObject = JalvoVan.Std.Applications.WebEditor.Data.LeadingObject;
using JalvoVan.Std.Applications.CATIAIntegration.Constants;
using JalvoVan.Std.Foundation;

namespace JalvoVan.Std.Applications.CATIAIntegration.Views.Save
{
    /// <summary>
    /// Contains logic for the context indicator of the Save Dialog.
    /// </summary>
    public class ContextIndicatorPage : Applications.WebEditor.BaseContextIndicatorPage
    {
		#region Controls
		protected JalvoVan.Std.Web.UI.WebControls.ContextIndicator.ContextIndicator ContextIndicator1;
		protected JalvoVan.Std.Web.Callback CallBack1;
		#endregion

		#region Event Handlers
		/// <summary>
		/// Page is loaded.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">Event's args.</param>
		private void Page_Load(object sender, System.EventArgs e)
		{
			ScriptUtility.RegisterCrossBrowserFunctionsScript(ClientScriptHelper);
			if (!Page.IsPostBack)
			{
				ContextIndicator1.ShowHelp = false;
				ContextIndicator1.ShowPaneMode = false;
				ContextIndicator1.ShowPrint = false;
				ContextIndicator1.ShowSendMail = false;
				ContextIndicator1.DataBind();
			}
		}
		#endregion

		#region Page Constants
		/// <summary>
		/// Returns 'savedClicked', a const required as is call back function name for save.
		/// </summary>
		protected string SaveControlSavedClickedPostbackScriptCall
		{
			get { return "savedClicked"; }
		}
	   
		/// <summary>
		/// Returns 'cancelClicked', a const required as is call back function name for cancel.
		/// </summary>
		protected string CancelControlSavedClickedPostbackScriptCall
		{
			get { return "cancelClicked"; }
		}

        /// <summary>
        /// Returns the name of the Save frame.
        /// </summary>
        protected string SaveFrameName
        {
            get { return Constants.Frame.Save; }
        }

		#endregion

        #region Handle Command Methods        
        
        /// <summary>
        /// Check if need to ishow the ProjectManager command, according to the URL.
        /// </summary>
        /// <returns>True, if need to show the command. False, if not.</returns>
        private bool NeedToShowProjectManagerCommand()
        {
            // Any value other than the exact "false", including a missing parameter, shows the
            // command.
            if (PageInput.Parameters[Parameter.ShowProjectManagerCommand] == ShowProjectManagerCommand.False)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Hard coded settings to show commands.
        /// </summary>
        private void ContextIndicatorSettings()
        {
            // Initialize the necessary strings for a specific dropdown
            ISmMenuItems smMenuItems = null;  
            ISmMenuCommands smMenuCommands = null;
            ISmMenu smMenu = null;  
            // Menus are built from the SmartMenu service; a null service would throw on the next
            // line.
            smMenu = SessionUtility.SmSession.GetService("SmartMenu.SmMenu") as ISmMenu;
            smMenuCommands = smMenu.NewMenuCommands();
            smMenuItems = smMenu.NewMenuItems();

            // Dropdown item: Project manager.
            string projectManagerLabel;
            LeadingObject leadingObject;
            if (NeedToShowProjectManagerCommand())
            {
                projectManagerLabel = NlsUtility.GetTranslatedMessageToHtml("jalvovan.std.NLS.Controls.AddOn.Catia", "LBLPROJECTMANAGER", "Project Manager");
                JalvoVan.Std.Web.Utilities.AddHardCodedMenuItem(smMenuItems, smMenuCommands, 0, "mnuProjectManager", projectManagerLabel, "");

                // get already saved link to to project object that added on save page 
                leadingObject = LeadingObject.Load(SessionUtility.SmSession);

                // Clear parameters
                PageOutput.Parameters.Clear();

                string objectClassID = string.Empty;
                string objectObjectID = string.Empty;
                // pass the 'link to project' object to project manager save
                objectClassID = Request[Parameter.LinkedToProjectClassId];
                objectObjectID = Request[Parameter.LinkedToProjectObjectId];

                // When either incoming ID equals the generic project constant there is no real
                // project yet, so the saved leading object, when present, is passed to the project
                // manager instead.
                if (objectClassID == JalvoVan.Std.Foundation.Constants.Classes.Project || objectObjectID == JalvoVan.Std.Foundation.Constants.Objects.Project)
                {
                    // both of property links to project object ID's are S_000, so fill save LeadingObject ID
                    if (leadingObject != null)
                    {
                        objectClassID = leadingObject.Identifier.ClassId.ToString();
                        objectObjectID = leadingObject.Identifier.ObjectId.ToString();
                    }
                }

                PageOutput.Parameters[Parameter.AddToDesktop] = PageInput.Parameters[Parameter.AddToDesktop];
                // The project manager reads CID/OID as its root object, so whatever is chosen here
                // becomes the tree root there.
                PageOutput.Parameters["CID"] = objectClassID;
                PageOutput.Parameters["OID"] = objectObjectID;
                // Either link parameter may be absent from PageInput.
                if (IsLinkToProjectNeeded(Convert.ToString(PageInput.Parameters[Parameter.LinkedToProjectClassId]), 
                    Convert.ToString(PageInput.Parameters[Parameter.LinkedToProjectObjectId])))
                {
                    PageOutput.Parameters["ILTP"] = "true";
                }
                else
                {
                    PageOutput.Parameters["ILTP"] = "false";
                }

                // Set the URL
                PageOutput.NavigateUrl = View.ProjectManager;

                // The project manager opens in the "Content" frame, while save and cancel run
                // client script in the current frame.
                ContextIndicator1.CommandsUrlTarget.Add("mnuProjectManager", PageOutput.GenerateNavigateUrl(), "Content");
            }

            // Dropdown item: Save
            string saveLabel = NlsUtility.GetTranslatedMessageToHtml("jalvovan.std.NLS.Controls.AddOn.Catia", "LBLSAVE", "Save");
            JalvoVan.Std.Web.Utilities.AddHardCodedMenuItem(smMenuItems, smMenuCommands, 1, "mnuSave", saveLabel, "");
            // Menu positions 0, 1 and 2 fix the order Project Manager, Save, Cancel; position 0 is
            // left unused when the project manager command is hidden.
            ContextIndicator1.CommandsUrlTarget.Add("mnuSave", "javascript:saveCall();", string.Empty);

            // Dropdown item: Cancel
            string cancelLabel = NlsUtility.GetTranslatedMessageToHtml("jalvovan.std.NLS.Controls", "NAMACCANCEL", "Cancel");
            JalvoVan.Std.Web.Utilities.AddHardCodedMenuItem(smMenuItems, smMenuCommands, 2, "mnuCancel", cancelLabel, "");
            ContextIndicator1.CommandsUrlTarget.Add("mnuCancel", "javascript:cancelCall();", string.Empty);

            ContextIndicator1.HardCodedMenuItems = smMenuItems;
            ContextIndicator1.CommandBarIconsPath = JalvoVan.Std.Applications.WebEditor.Constants.Directory.CommandsImages;
        }

        /// <summary>
        /// Determine if the LInkToProject check box is checked or not.
        /// </summary>
        /// <param name="linkedToProjectClassId">Class Id of linked to project object</param>
        /// <param name="linkedToProjectObjectId">Object Id of linked to project object</param>
        /// <returns>True, if is checked. False otherwise</returns>
        private bool IsLinkToProjectNeeded(string linkedToProjectClassId, string linkedToProjectObjectId)
        {
            if (linkedToProjectClassId != null && linkedToProjectClassId != string.Empty && linkedToProjectObjectId != null && linkedToProjectObjectId != string.Empty 
                && linkedToProjectClassId != JalvoVan.Std.Foundation.Constants.Classes.Project && linkedToProjectObjectId != JalvoVan.Std.Foundation.Constants.Objects.Project)
            {
                return true;
            }

            return false;
        }

		/// <summary>
		/// Handles the command when change its state.
		/// </summary>
		/// <param name="sender">sender.</param>
		/// <param name="e">event's args.</param>
		private void ContextIndicator1_Command(object sender, CommandEventArgs e)
		{
			// In the project manager mode, only the cancel command is possible.
            if (e.CommandName == "mnuCancel")
			{		
				string customCallbackScript = string.Empty;

				customCallbackScript = AddOnManager.CustomCallbackScript;

				// create the call back and call to it
				CallBack1.EventName = "onCancel";
				// Cancel closes the dialog window and runs the add-on's custom callback script on
				// load.
				CallBack1.CloseWindow = true;
				CallBack1.CustomCallbackScript = customCallbackScript;
				CallBack1.ApplyOnLoadCallback();

				// Marked handled so no further command handling runs for cancel; other commands
				// are not handled here.
				e.Handled = true;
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

			// Initialize the page's controls.
			ContextIndicatorSettings();
		}
        
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.CallBack1 = new JalvoVan.Std.Web.Callback();
			this.ContextIndicator1.Command += new JalvoVan.Std.Web.UI.WebControls.Commands.CommandEventHandler(this.ContextIndicator1_Command);
			// 
			// CallBack1
			// 
			this.CallBack1.CloseWindow = false;
			this.CallBack1.CustomCallbackScript = "";
			this.CallBack1.EventName = "";
			this.CallBack1.Page = this;    
			this.CallBack1.Page = this;
			this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion
    }
}
