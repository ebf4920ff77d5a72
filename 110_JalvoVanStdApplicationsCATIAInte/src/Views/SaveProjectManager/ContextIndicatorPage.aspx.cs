/*
 * Shows the context indicator bar for the CATIA save dialog, with Advanced, Save and Cancel
 * commands and the name of the file being saved. OnInit builds the command menu on every request,
 * after base initialization. Page_Load registers client scripts each time, but hides the help,
 * pane, print and mail buttons and binds the description only on the first request. GetSaveUrl
 * builds the save view URL with a perform-save flag and fixed format values.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using JalvoVan.Std.Applications.WebEditor;
using JalvoVan.Std.Web.UI.WebControls.ContextIndicator;
using JalvoVan.Std.Web;
using JalvoVan.Std.Foundation;
using JalvoVan.Std.Interop.JalvoVan.SmartMenu;

namespace JalvoVan.Std.Applications.CATIAIntegration.Views.SaveProjectManager
{
    public class ContextIndicatorPage : BaseContextIndicatorPage
    {
        /// <summary>
        /// These format values are forwarded unchanged by GetSaveUrl under the keys LTPCID, LTPOID,
        /// LTFCID, LTFOID and ATD.
        /// </summary>
        public const string LinkToProjectClassIdFormat = "S_001";
        public const string LinkToProjectObjectIdFormat = "S_002";
        public const string LinkToFolderClassIdFormat = "S_003";
        public const string LinkToFolderObjectIdFormat = "S_004";
        public const string AddToDesktopFormat = "S_005";

        protected ContextIndicator ContextIndicator1;
        protected JalvoVan.Std.Web.Callback CallBack1;

        private void Page_Load(object sender, System.EventArgs e)
        {
            // Script registration sits outside the postback check so the cross-browser and
            // navigation functions are registered on every request.
            ScriptUtility.RegisterCrossBrowserFunctionsScript(ClientScriptHelper);
            ScriptUtility.RegisterNavigationScript(ClientScriptHelper);

            if (!this.Page.IsPostBack)
            {
                ContextIndicator1.ShowHelp = false;
                ContextIndicator1.ShowPaneMode = false;
                ContextIndicator1.ShowPrint = false;
                ContextIndicator1.ShowSendMail = false;

                // The description is computed twice: the shown text is shortened with a limit of
                // 40, while the tooltip keeps the full string, so a long file name can still be
                // read on hover.
                ContextIndicator1.ContextDescription = JalvoVan.Std.Web.Utilities.GetShortText(GetContextDescription(), 40);
                ContextIndicator1.ToolTip = GetContextDescription();
                ContextIndicator1.DataBind();
            }
        }

        protected string ProjectManagerFrameName
        {
            get
            {
                return Constants.Frame.ProjectManager;
            }
        }

        protected string ContentFrameName
        {
            get
            {
                return "Content";
            }
        }

        /// <summary>
        /// Each of these four properties returns a constant attribute name; none of them reads the
        /// current project or folder.
        /// </summary>
        protected string ProjectClassIdHtmlAttribute
        {
            get
            {
                return "ProjectClassId";
            }
        }

        protected string ProjectObjectIdHtmlAttribute
        {
            get
            {
                return "ProjectObjectId";
            }
        }

        protected string FolderClassIdHtmlAttribute
        {
            get
            {
                return "FolderClassId";
            }
        }

        protected string FolderObjectIdHtmlAttribute
        {
            get
            {
                return "FolderObjectId";
            }
        }

        /// <summary>
        /// Clears PageOutput first, so parameters from an earlier URL built on it do not carry
        /// over. performSave becomes PS "true" or "false"; for example, GetSaveUrl(false) yields
        /// the save view URL with PS=false plus the five format values.
        /// </summary>
        protected string GetSaveUrl(bool performSave)
        {
            PageOutput.Parameters.Clear();

            if (performSave)
            {
                PageOutput.Parameters["PS"] = "true";
            }
            else
            {
                PageOutput.Parameters["PS"] = "false";
            }
            PageOutput.Parameters["LTPCID"] = LinkToProjectClassIdFormat;
            PageOutput.Parameters["LTPOID"] = LinkToProjectObjectIdFormat;
            PageOutput.Parameters["LTFCID"] = LinkToFolderClassIdFormat;
            PageOutput.Parameters["LTFOID"] = LinkToFolderObjectIdFormat;
            PageOutput.Parameters["ATD"] = AddToDesktopFormat;
            
            PageOutput.NavigateUrl = Constants.View.Save;
            return PageOutput.GenerateNavigateUrl();
        }

        /// <summary>
        /// Builds three hard-coded menu items at positions 0, 1 and 2, with translated labels that
        /// fall back to the English text given. Advanced and Save run the client function
        /// redirectToSave, differing only in the false or true argument, while Cancel raises the
        /// onCancel callback. The items are created through the SmartMenu service taken from the
        /// session.
        /// </summary>
        private void ContextIndicatorSettings()
        {
            ISmMenuItems menuItems = null;
            ISmMenuCommands menuCommands = null;
            ISmMenu menu = null;

            menu = SmSession.GetService("SmartMenu.SmMenu") as ISmMenu;

            menuCommands = menu.NewMenuCommands();
            menuItems = menu.NewMenuItems();

            string advanced = NlsUtility.GetTranslatedMessageToHtml("jalvovan.std.NLS.Controls.WebEditor", "LBLADVANCED", "Advanced");
            string save = NlsUtility.GetTranslatedMessageToHtml("jalvovan.std.NLS.Controls.AddOn.Catia", "LBLSAVE", "Save");
            string cancel = NlsUtility.GetTranslatedMessageToHtml("jalvovan.std.NLS.Controls", "NAMACCANCEL", "Cancel");

            JalvoVan.Std.Web.Utilities.AddHardCodedMenuItem(menuItems, menuCommands, 0, "mnuAdvanced", advanced, "");
            JalvoVan.Std.Web.Utilities.AddHardCodedMenuItem(menuItems, menuCommands, 1, "mnuSave", save, "");
            JalvoVan.Std.Web.Utilities.AddHardCodedMenuItem(menuItems, menuCommands, 2, "mnuCancel", cancel, "");

            // The keys are the same command ids that were given to AddHardCodedMenuItem above.
            ContextIndicator1.CommandsUrlTarget.Add("mnuAdvanced", "javascript:redirectToSave(false);", string.Empty);
            ContextIndicator1.CommandsUrlTarget.Add("mnuSave", "javascript:redirectToSave(true);", string.Empty);
            ContextIndicator1.CommandsSetCallback(this, "mnuCancel", "onCancel", true, null, AddOnManager);

            ContextIndicator1.HardCodedMenuItems = menuItems;
            ContextIndicator1.CommandBarIconsPath = WebEditor.Constants.Directory.CommandsImages;
        }

        private string GetContextDescription()
        {
            // Parameter here is the SaveProjectManager class, so the file name comes from ap.FN; a
            // null or empty value falls back to "unknown file name".
            string fn = PageInput.Parameters[Parameter.FileName];
            if ((fn == null) || (fn == string.Empty))
            {
                fn = "unknown file name";
            }

            // The single argument fills {0}, so under the default text a file a.txt gives "File
            // name: a.txt".
            object[] nlsParams = new object[1];
            nlsParams.SetValue(fn, 0);
            return NlsUtility.GetTranslatedFormatMessageToHtml("jalvovan.std.NLS.Controls.AddOn.Catia", "LBLSAVEFILENAME", "File name: {0}", nlsParams);
        }

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
            // Menu setup runs after base.OnInit and on postbacks too, so the command bar is
            // rebuilt on every request.
            ContextIndicatorSettings();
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
