using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using JalvoVan.Std.Applications.WebEditor;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using JalvoVan.Std.VC.Web.UI.WebControls;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Foundation.Data;
using JalvoVan.Std.Web;
using JalvoVan.Std.VC.Data.Controls;
using JalvoVan.Std.VC.Data.Object;
using JalvoVan.Std.VC.UI.Controls;
using JalvoVan.Std.Applications.WebEditor.Data;
using JalvoVan.Std.VC.Web;
using JalvoVan.Std.VC.Data;

namespace JalvoVan.Std.Applications.CATIAIntegration.Views.SaveProjectManager
{
	/// <summary>
	/// Displays the Project Manager that allows to link the Save object to other objects, on SaveAs with compund file.
	/// </summary>
	public class ProjectManager : BasePage
	{
		#region Consts
		/// <summary>
		/// Attribute stating the data item class
		/// </summary>
		public const string ProjectClassIdHtmlAttribute = "ProjectClassId";

		/// <summary>
		/// Attribute stating the data item object ID
		/// </summary>
		public const string ProjectObjectIdHtmlAttribute = "ProjectObjectId";

		/// <summary>
		/// Attribute stating the data item class
		/// </summary>
		public const string FolderClassIdHtmlAttribute = "FolderClassId";

		/// <summary>
		/// Attribute stating the data item object ID
		/// </summary>
		public const string FolderObjectIdHtmlAttribute = "FolderObjectId";

		/// <summary>
		/// A key for storing the navigation object identifier.
		/// </summary>
		private const string NavigationObjectIdentifierKey = "NavIdentifier";

		/// <summary>
		/// The name of the client side function that is called when the tree is clicked.
		/// </summary>
		private const string ClientOnClick = "sm_OnItemClick";
		#endregion

		#region Private Members
		/// <summary>
		/// The current leading object.
		/// </summary>
		private ISmObject m_leadingObject;

		/// <summary>
		/// The current root object.
		/// </summary>
		private ISmObject m_rootObject;

		/// <summary>
		/// The root object identifier.
		/// </summary>
		private ObjectIdentifier m_rootObjectIdentifier;
		#endregion		

		#region Controls
		protected System.Web.UI.HtmlControls.HtmlLink linkLeftAreaStyleCss;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected JalvoVan.Std.VC.Web.UI.WebControls.VCManager vcManager;
		protected Telerik.Web.UI.RadSplitter mainSplitter;
		protected Telerik.Web.UI.RadPane leftPane;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox checkBoxAddToDesktop;
		protected System.Web.UI.WebControls.Label lblAddToDesktop;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox checkBoxLinkToProject;
		protected System.Web.UI.WebControls.Label lblLinkToProject;
		protected System.Web.UI.HtmlControls.HtmlTableRow rowLinkToFolder;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox checkBoxLinkToFolder;
		protected System.Web.UI.WebControls.Label lblLinkToFolder;
		protected System.Web.UI.WebControls.Label lblAuthorizationMessage;
		protected JalvoVan.Std.VC.Web.UI.WebControls.ObjectTree objectTree;
		protected Telerik.Web.UI.RadSplitBar verticalSplitBar;
		protected Telerik.Web.UI.RadPane profilaCardPane;
		protected System.Web.UI.WebControls.Label lblNoData;
		protected JalvoVan.Std.VC.Web.UI.WebControls.ProfileCard profileCard;
		#endregion

		#region Overriden Methods
		/// <summary>
		/// Initializes the container.
		/// </summary>
		/// <param name="e">The event</param>
		protected override void OnInit(EventArgs e)
		{
			// Page_Load is wired here rather than by AutoEventWireup, so it runs once per request
			// after OnInit; wiring it again elsewhere would run the load logic twice.
			this.Load += new EventHandler(Page_Load);
			base.OnInit(e);
			// The stylesheet path is resolved in OnInit so the link href is set before any
			// rendering, for both first requests and postbacks.
			this.linkLeftAreaStyleCss.Href = this.GetStylePath("../../../../StylesSheet/", "LeftAreaStyle.css", this.PageInput, false);
            // Tree and profile card handlers are attached on every request, postbacks included,
            // because ASP.NET does not persist event subscriptions; skipping this on postback
            // would leave tree clicks and callbacks unhandled.
            InitializePageView();
		}

		protected override void Render(HtmlTextWriter writer)
		{
			// The folder script is built at render time because the folder dictionaries are only
			// filled as tree nodes are created, which happens after load; building it earlier
			// would emit empty folder arrays.
			string scriptStr = GetFolderDescriptionDictionaryScript();
			ClientScriptHelper.RegisterStartupScript("FolderDescriptionDictonaryScript", scriptStr, true);

			// Call base method to render page.
			base.Render(writer);
		}
		#endregion

		#region Event Handlers
		/// <summary>
		/// Performs the load and create of the Vault Client control.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void Page_Load(object sender, EventArgs e)
		{
			ScriptUtility.RegisterCrossBrowserFunctionsScript(ClientScriptHelper);
			// Evaluated on every request, which also forces RootObject to load; the result is only
			// used on the first request.
			bool isReadAllowed = IsUserAuthorizedToViewObject();

			if (!Page.IsPostBack)
			{
                lblAuthorizationMessage.Text = NlsUtility.GetTranslatedMessageToHtml("jalvovan.std.NLS.Controls.WebEditor", "LBLNOTAUTHORIZEDMESSAGE", "You are not authorized to view any objects");
				InitAddToDesktop();
				InitLinkToProject();
				InitLinkToFolder();
				// On the first request NavigationObject falls back to the root object, since no
				// navigation identifier is in view state yet.
				if (isReadAllowed)
				{
					BindProfileCard(NavigationObject);
				}

				// This runs after InitLinkToProject, so a set link-to-main-class key overrides the
				// ILTP query value and only ever turns the box on, never off.
				if (Utilities.IsLinkToMainClassKeySet())
				{
					checkBoxLinkToProject.Checked = true;
				}
			
				if (isReadAllowed == false)
				{
					lblAuthorizationMessage.Visible = true;
					// Clearing the data source hides the tree contents for unauthorized users; the
					// message label is shown in its place.
					objectTree.DataSource = null;
				}
				else
				{
					lblAuthorizationMessage.Visible = false;
				}
			}

			// Callbacks are registered on every request so asynchronous tree clicks keep
			// refreshing both the profile card and the no-data label.
			RegisterCallbacks();
		}
		
		/// <summary>
		/// Registers event that activate Async callbacks for web control.
		/// </summary>
		private void RegisterCallbacks()
		{
			// A tree callback re-renders the profile card, so a node click updates the details
			// pane without a full postback.
			this.vcManager.RegisterCallback(this.objectTree, this.profileCard);
            this.vcManager.RegisterCallback(this.objectTree, this.lblNoData);
		}
				
		/// <summary>
		/// Initializes the page's view.
		/// </summary>
		private void InitializePageView()
		{
			InitVcManager();
			InitObjectTree();
			InitProfileCard();
		}

		/// <summary>
		/// Initializes the VC Manager object.
		/// </summary>
		private void InitVcManager()
		{
			vcManager.LoadingPanelPositionMode = LoadingPanelPositionModeEnum.CenterCallback;
		}

		/// <summary>
		/// Initializes the Object Tree object.
		/// </summary>
		private void InitObjectTree()
		{
			objectTree.AjaxMode = AjaxModeEnum.Ajax;
			objectTree.Width = Unit.Percentage(100);
			objectTree.Height = Unit.Percentage(100);
			objectTree.SelectionMode = JalvoVan.Std.VC.UI.Controls.SelectionModeEnum.SingleSelection;
			// DataSourceNeeded leaves the tree hidden when no data source can be built, for
			// example when the leading object cannot be resolved.
			objectTree.DataSourceNeeded += new DataSourceNeededEventHandler(this.ObjectTree_DataSourceNeeded);
			objectTree.NodesDisplayNeeded += new DisplayDataNeededEventHandler(this.ObjectTree_NodesDisplayNeeded);
			objectTree.NodeClick += new ObjectClickEventHandler(this.ObjectTree_NodeClick);
			objectTree.NodeCreated += new NodeCreatedEventHandler(objectTree_NodeCreated);
			objectTree.ClientOnClick = ClientOnClick;
		}

		/// <summary>
		/// Initializes the Profile Card object.
		/// </summary>
		private void InitProfileCard()
		{
			profileCard.AjaxMode = AjaxModeEnum.Ajax;
			profileCard.PersistDataSource = true;
			profileCard.AutoScrollBars = true;
		}

		/// <summary>
		/// Called when the data source needed event is invoked by the object tree.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void ObjectTree_DataSourceNeeded(object sender, EventArgs e)
		{
			// Get the data source for the object tree
			IObjectTreeDataSource dataSource = GetObjectTreeDataSource();
			// A null data source means no leading object or no hierarchical view; the tree is
			// hidden instead of being rendered empty.
			if (dataSource != null)
			{
				this.objectTree.DataSource = dataSource;				
			}
			else
			{
				this.objectTree.Visible = false;
			}			
		}

		/// <summary>
		/// Called when the node display needed event is invoked by the object tree.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void ObjectTree_NodesDisplayNeeded(object sender, EventArgs e)
		{
			// Extract display attributes for object tree nodes from configuration xml:
			objectTree.NodesDisplay = GetNodesDisplay();
		}

		/// <summary>
		/// Called when a node in the tree is clicked.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void ObjectTree_NodeClick(object sender, ObjectDataEventArgs e)
		{
			HandleObjectClick(e);
		}

		/// <summary>
		/// Called when a node in the tree is created.
		/// </summary>
		/// <param name="sender">The sender</param>
		/// <param name="e">Event's args</param>
		protected void objectTree_NodeCreated(object sender, ObjectTreeNodeEventArgs e)
		{
			// Preselects only the node that is the root object itself, and only on the first
			// request; a node reached through a link (LinkObject set) is skipped even if it points
			// at the same object, so the root is never selected twice.
			if (IsPostBack == false && RootObjectIdentifier != null && e.Node.LinkObject == null &&
				e.Node.Object.ClassId == RootObjectIdentifier.ClassId && e.Node.Object.ObjectId == RootObjectIdentifier.ObjectId)
			{
				e.Node.Selected = true;
				e.Node.Checked = true;
			}

			// A node counts as a folder when its class is managed by the TDM_FOLDER mechanism;
			// only such nodes get a check box.
			int mechanismId = SmSession.MetaInfo.MechanismId("TDM_FOLDER");
			ISmClass folderClass = SmSession.MetaInfo.SmClass(e.Node.Object.ClassId);
			bool isFolder = folderClass.MechanismManaged(mechanismId);
			if (isFolder)
			{
				e.Node.Checkable = true;

				// The object is retrieved first so its description is filled before it is stored
				// for the client.
				e.Node.Object.Retrieve();
				// The indexer keeps one entry when a folder appears as two nodes in one request;
				// keys are object IDs as strings.
				FolderDesciptionDictionary[e.Node.Object.ObjectId.ToString()] = JalvoVan.Std.Foundation.Data.Utilities.GetObjectDescription(e.Node.Object);
				FolderClassesDictionary[e.Node.Object.ObjectId.ToString()] = e.Node.Object.ClassId.ToString();
			}
			else
			{
				e.Node.Checkable = false;
			}
		}
		#endregion
				
		#region IsUserAuthorizedToViewObject
		/// <summary>
		/// Checks if the user has authorization to view the root object.
		/// </summary>
		/// <returns>Whether the user is authorized to view the root object.</returns>
		private bool IsUserAuthorizedToViewObject()
		{
			ISmObject smObject = RootObject;
			// A null root object, for example when neither CID/OID nor a saved leading object is
			// available, is treated as not authorized.
			if (smObject != null && JalvoVan.Std.Applications.WebEditor.Utilities.IsUserAuthorizedToViewObject(smObject, AddOnManager))
			{
				return true;
			}

			return false;
		}
		#endregion
		
		#region Display Utilities
		/// <summary>
		/// Initializes the add to desktop settings.
		/// </summary>
		private void InitAddToDesktop()
		{
			checkBoxAddToDesktop.Checked = GetDefaultAddToDesktopValue();

            string labelElementsNLSSourcePath = "jalvovan.std.NLS.Controls.AddOn.Catia";

            string text = NlsUtility.GetTranslatedMessageToHtml(labelElementsNLSSourcePath, "LBLADDTODESKTOP", "Add to desktop");

			lblAddToDesktop.Text = text;
			lblAddToDesktop.ToolTip = text;
		}

		/// <summary>
		/// Initializes the link to project settings.
		/// </summary>
		private void InitLinkToProject()
		{
			// The project class and object IDs are put on the check box as HTML attributes so
			// client script can read which object to link; they are skipped when
			// RootObjectIdentifier is null.
			if (RootObjectIdentifier != null)
			{
				checkBoxLinkToProject.Attributes.Add(ProjectManager.ProjectClassIdHtmlAttribute, RootObjectIdentifier.ClassId.ToString());
				checkBoxLinkToProject.Attributes.Add(ProjectManager.ProjectObjectIdHtmlAttribute, RootObjectIdentifier.ObjectId.ToString());
			}
			checkBoxLinkToProject.Checked = GetDefaultLinkToProjectValue();
			// The label gets the shortened description and the tooltip the full one, so long names
			// still fit on one line.
			lblLinkToProject.Text = GetLinkToProjectCaption(false);
			lblLinkToProject.ToolTip = GetLinkToProjectCaption(true);
		}

		/// <summary>
		///  Initializes the link to folder settings.
		/// </summary>
		private void InitLinkToFolder()
		{
			// Folder attributes start empty and are expected to be filled on the client when a
			// folder node is checked.
			checkBoxLinkToFolder.Attributes.Add(ProjectManager.FolderClassIdHtmlAttribute, string.Empty);
			checkBoxLinkToFolder.Attributes.Add(ProjectManager.FolderObjectIdHtmlAttribute, string.Empty);
			
			string text = GetLinkToFolderCaption();
			lblLinkToFolder.Text = text;
			lblLinkToFolder.ToolTip = text;
		}

		/// <summary>
		/// Extracts the default add to desktop value from the query string
		/// </summary>
		/// <returns>The default add to desktop value.</returns>
		private bool GetDefaultAddToDesktopValue()
		{
			string addToDesktop = Request.QueryString["ATD"];
			// Only the text "true" in any letter case turns the option on; a missing, empty or
			// other value gives false.
			return !String.IsNullOrEmpty(addToDesktop) && addToDesktop.ToLower() == "true";
		}
		
		/// <summary>
		/// Extracts the default link to project value from the query string
		/// </summary>
		/// <returns>The default link to project value.</returns>
		private bool GetDefaultLinkToProjectValue()
		{
			// Same rule as ATD: only "true" in any case checks the link-to-project box.
			string addToDesktop = Request.QueryString["ILTP"];
			return !String.IsNullOrEmpty(addToDesktop) && addToDesktop.ToLower() == "true";
		}
		
		/// <summary>
		///  Generates text to indicate the object to be linked to.
		/// </summary>
		/// <param name="forHint">Indicates if we need short text (for display only)</param>
		/// <returns>The generated caption</returns>
		private string GetLinkToProjectCaption(bool forHint)
		{
			ISmObject smObject = LeadingObject;
			if (smObject == null)
			{
				// With no leading object the label stays empty instead of showing "Link to
				// project:" with no name.
				return string.Empty;
			}

			string objectDescription = JalvoVan.Std.Foundation.Data.Utilities.GetObjectDescription(smObject);
			if (!forHint)
			{
				objectDescription = JalvoVan.Std.Applications.WebEditor.Utilities.GetShortText(objectDescription);
			}

			object[] args = new object[1];
			args[0] = objectDescription;

            string labelElementsNLSSourcePath = "jalvovan.std.NLS.Controls.AddOn.Catia";

            return NlsUtility.GetTranslatedFormatMessageToHtml(labelElementsNLSSourcePath, "LBLLINKTOPROJECT", "Link to project: {0}", args);
		}

		/// <summary>
		/// Generates text to indicate the object to be linked to.
		/// </summary>
		/// <returns>The generated caption.</returns>
		private string GetLinkToFolderCaption()
		{
			// The {0} placeholder is left in the caption on purpose; the render script replaces it
			// on the client with " - " and keeps the original text for later substitution.
			return NlsUtility.GetTranslatedMessageToHtml("jalvovan.std.NLS.Controls.AddOn.Catia", "LBLLINKTOFOLDER", "Link to folder: {0}");
		}
		#endregion
        
        #region Data Sources etc.
		/// <summary>
		/// Initializes the ProfileCard Data Source Factory.
		/// </summary>
		private ProfileCardDataSourceFactory ProfileCardDataSourceFactory
		{
			get
			{
				// A new factory is created on each access; no factory state is shared between
				// calls.
				return new ProfileCardDataSourceFactory();
			}
		}
        
		/// <summary>
		/// Creates the view for the object tree.
		/// </summary>
		/// <returns>The view for the object tree.</returns>
        private IObjectTreeDataSource GetObjectTreeDataSource()
		{
			IObjectTreeDataSource dataSource = null;
			// The check is on RootObject, from which the tree is built; it also covers the saved
			// leading object when CID/OID are absent.
			if (this.RootObject != null)
			{
				ISmObjects objects = SmSession.ObjectStore.NewObjects();
				objects.Add(RootObject);

				ISmMultiObjects smMultiObjects = SmSession.ObjectStore.NewMultiObjects();
				// Objects are grouped by the superclass ID of the collection's class, so the tree
				// root is keyed by superclass, not by the concrete class.
				smMultiObjects.Add(objects.SmClass.SuperClassId.ToString(), objects);
								
				// View "1" is always requested, so the default-view branch in
				// CreateHierarchicalView is not reached from here.
				IHierarchicalView hierView = CreateHierarchicalView("1");
				if (hierView != null)
				{
					dataSource = CreateObjectTreeDataSource(smMultiObjects, hierView);				
				}
			}

			return dataSource;
		}

		/// <summary>
		/// Gets Profile Card Data Source for specific Vault Object.
		/// </summary>
		/// <param name="smObject">Vault Object.</param>
		/// <returns>Profile Card Data Source.</returns>
		protected IProfileCardDataSource GetProfileCardDataSource(ISmObject smObject)
		{
			IProfileCardDataSource profileCardDataSource = null;
			if (smObject != null)
			{
				profileCardDataSource = ProfileCardDataSourceFactory.CreateViewDataSource(smObject);
			}

			return profileCardDataSource;
		}

		/// <summary>
		/// Creates the hierarchial view out of the current query string.
		/// </summary>
		/// <returns>The newly created hierarchial view.</returns>
		private IHierarchicalView CreateHierarchicalView(string viewId)
		{
			HierarchicalViewFactory factory = new HierarchicalViewFactory();

			IHierarchicalView hierView;
			if (string.IsNullOrEmpty(viewId))
			{
				// An empty view ID falls back to the default view for the leading object's
				// superclass, which requires LeadingObject to be non-null.
				hierView = factory.CreateDefaultView(LeadingObject.SmClass.SuperClassId);
			}
			else
			{
				hierView = factory.CreateView(viewId);
			}

			return hierView;
		}

		/// <summary>
		/// Creates an object tree data source out of the smMultiObjects and the hierView.
		/// </summary>
		/// <param name="smMultiObjects">The objects to load.</param>
		/// <param name="hierView">The hierarchial view to use.</param>
		/// <returns>The newly created data source.</returns>
		private IObjectTreeDataSource CreateObjectTreeDataSource(ISmMultiObjects smMultiObjects, IHierarchicalView hierView)
		{
			ObjectTreeDataSourceFactory objectTreeDataSourceFactory = new ObjectTreeDataSourceFactory();
			return objectTreeDataSourceFactory.CreateDataSource(smMultiObjects, hierView);
		}

		/// <summary>
		/// Extracts display attributes for object tree nodes from configuration xml
		/// </summary>
		/// <returns>The view for the object tree.</returns>
		private IObjectTreeNodesDisplay GetNodesDisplay()
		{
			IObjectTreeNodesDisplayFactory displayFactory = new ObjectTreeNodesDisplayFactory();
			return displayFactory.CreateDisplayAttributes();
		}

		/// <summary>
		/// Handles the selected object change.
		/// </summary>
		/// <param name="e">The event args</param>
		private void HandleObjectClick(ObjectDataEventArgs e)
		{
			if (e.SmObject != null)
			{               
                // The clicked object is remembered in view state so the profile card can show it
                // again after later postbacks.
                NavigationObjectIdentifier = JalvoVan.Std.Foundation.Data.Utilities.GetObjectIdentifier(e.SmObject.ClassId, e.SmObject.ObjectId);

                BindProfileCard(e.SmObject);
			}
		}

		/// <summary>
		/// Binds the profilecard web control.
		/// </summary>
		/// <param name="smObject"></param>
		private void BindProfileCard(ISmObject smObject)
		{
			if (smObject != null)
			{
				IProfileCardDataSource dataSource = GetProfileCardDataSource(smObject);
				// When no profile data source can be made the card keeps its previous content and
				// the no-data label is left unchanged.
				if (dataSource != null)
				{
					profileCard.DataSource = dataSource;
					profileCard.DataBind();

					// Make sure that the text profilecard no data found isn't visible.
					if (lblNoData.Visible == true)
					{
						lblNoData.Visible = false;
					}
				}
			}
		}
		#endregion

		#region Folder Description Dictonary
		/// <summary>
		/// Generates the client side script, used to store folder descriptions in JS Array objects.
		/// The origin linkToFolder caption text value also is stored.
		/// </summary>
		/// <returns>The generated client side script.</returns>
		private string GetFolderDescriptionDictionaryScript()
		{
			StringBuilder script = new StringBuilder();

			// The caption is encoded for a single-quoted JavaScript string so quotes or line
			// breaks in translated text cannot break the script.
			script.AppendLine("originalLinkToFolderCaption = '" + System.Web.HttpUtility.JavaScriptStringEncode(lblLinkToFolder.Text) + "';");
			
			foreach (string key in FolderDesciptionDictionary.Keys)
			{
				// Keys are numeric object IDs, so they are written as unquoted array indexes;
				// values are encoded for single-quoted strings.
				script.AppendLine(string.Format("folderDescriptions[{0}] = '{1}';", key, System.Web.HttpUtility.JavaScriptStringEncode(FolderDesciptionDictionary[key])));
			}

			foreach (string key in FolderClassesDictionary.Keys)
			{
				// Class IDs are numbers and are written without encoding.
				script.AppendLine(string.Format("folderClasses[{0}] = '{1}';", key, FolderClassesDictionary[key]));
			}

			// This uses the server ID of the label as a client variable name, so it relies on the
			// rendered client ID matching the server ID.
			script.Append(lblLinkToFolder.ID);
			script.Append(".innerHTML =");
			script.Append(lblLinkToFolder.ID);
			script.Append(".innerHTML");
			// String replace swaps only the first "{0}", so the visible caption starts as "Link to
			// folder:  - " until a folder is chosen.
			script.Append(".replace('{0}', ' - '); ");

			return script.ToString();
		}

		/// <summary>
		/// Gets the folder description dictionary. Key is the folder ID and value is his description.
		/// </summary>
		private Dictionary<string, string> FolderDesciptionDictionary
		{
			get
			{
				if (m_folderDescriptionDictionary == null)
				{
					m_folderDescriptionDictionary = new Dictionary<string, string>();
				}
				return m_folderDescriptionDictionary;
			}
		}
		private Dictionary<string, string> m_folderDescriptionDictionary;

		/// <summary>
		/// Gets the folder classes dictionary. Key is the folder ID and value is his class Id.
		/// </summary>
		private Dictionary<string, string> FolderClassesDictionary
		{
			get
			{
				if (m_folderClassesDictionary == null)
				{
					m_folderClassesDictionary = new Dictionary<string, string>();
				}
				return m_folderClassesDictionary;
			}
		}
		private Dictionary<string, string> m_folderClassesDictionary;
		#endregion

        #region ObjectIdentifier
		/// <summary>
		/// Gets the leading object.
		/// </summary>
		private ISmObject LeadingObject
		{
			get
			{
				if (m_leadingObject == null)
				{
					// Convert.ToInt32 and ToInt16 give 0 for a missing parameter and throw on
					// non-numeric or out-of-range text, for example a CID above 32767.
					int OID = Convert.ToInt32(this.PageInput.Parameters["OID"]);
					short CID = Convert.ToInt16(this.PageInput.Parameters["CID"]);
					m_leadingObject = ObjectCache.GetObject(SmSession, CID, OID);
				}
				return m_leadingObject;
			}
		}

		/// <summary>
		/// Gets the root object.
		/// </summary>
		private ISmObject RootObject
		{
			get
			{
				if (m_rootObject == null && RootObjectIdentifier != null)
				{
					// Stays null when RootObjectIdentifier is null, that is when neither CID/OID nor a
					// saved leading object is available.
					m_rootObject = ObjectCache.GetObject(SmSession, RootObjectIdentifier.ClassId, RootObjectIdentifier.ObjectId);
				}
				return m_rootObject;
			}
		}

		/// <summary>
		/// Gets or sets the root object identifier.
		/// </summary>
		private ObjectIdentifier RootObjectIdentifier
		{
			get
			{
				if (m_rootObjectIdentifier == null)
				{
					string strClassId = this.PageInput.Parameters["CID"];
					string strObjectId = this.PageInput.Parameters["OID"];

					// Both CID and OID must be present; if either is missing the saved leading
					// object from the session is used instead.
					if (!string.IsNullOrEmpty(strClassId) && !string.IsNullOrEmpty(strObjectId))
					{
                        m_rootObjectIdentifier = JalvoVan.Std.Foundation.Data.Utilities.GetObjectIdentifier(strClassId, strObjectId);                        
					}
					else
					{
						JalvoVan.Std.Applications.WebEditor.Data.LeadingObject leadingObject = JalvoVan.Std.Applications.WebEditor.Data.LeadingObject.Load(SmSession);
                       
						// Avoid exceptions
						if (leadingObject != null)
						{
							m_rootObjectIdentifier = JalvoVan.Std.Foundation.Data.Utilities.GetObjectIdentifier(leadingObject.Identifier.ClassId, leadingObject.Identifier.ObjectId);							
						}
					}
				}

				return m_rootObjectIdentifier;
			}
			set
			{
				// The getter runs first and may lazily load a value from the parameters, so an
				// equal incoming value leaves the field unchanged.
				if (!JalvoVan.Std.Foundation.Data.Utilities.ObjectIdentifierCompare(RootObjectIdentifier, value))
				{					
					m_rootObjectIdentifier = value;					
				}
			}
		}

		/// <summary>
		/// The object that will be used for the navigation.
		/// </summary>
        private ISmObject NavigationObject
        {
            get
            {
                return JalvoVan.Std.Foundation.Data.Utilities.GetSmObject(NavigationObjectIdentifier);
            }
        }

        /// <summary>
        /// The object identifier that will be used for the navigation.
        /// </summary>
        private ObjectIdentifier NavigationObjectIdentifier
        {
            get
            {
                ObjectIdentifier objectIdentifier;
                // Until a node is clicked, navigation falls back to the root object.
                if (ViewState[NavigationObjectIdentifierKey] != null)
                {
                    objectIdentifier = ViewState[NavigationObjectIdentifierKey] as ObjectIdentifier;
                }
                else
                {
                    objectIdentifier = RootObjectIdentifier;
                }

                return objectIdentifier;
            }
            set
            {
                // A null value clears the stored identifier, so the getter falls back to the root
                // again.
                if (value != null)
                {
                    ObjectIdentifier objectIdentifier = ViewState[NavigationObjectIdentifierKey] as ObjectIdentifier;
                    if (!JalvoVan.Std.Foundation.Data.Utilities.ObjectIdentifierCompare(objectIdentifier, value))
                    {
                        ViewState[NavigationObjectIdentifierKey] = value;
                    }
                }
                else
                {
                    ViewState[NavigationObjectIdentifierKey] = null;
                }
            }
        }
		#endregion

		#region Save and Load ViewState

		/// <summary>
		/// Saves the root object identifier to the view state.
		/// </summary>
		public override object SaveState()
		{
			// Only the first two of eight slots are used; LoadState reads indexes 0 and 1, so the
			// order of those two must stay in step with it.
			object[] state = new object[8];
			state[0] = RootObjectIdentifier;
            state[1] = NavigationObjectIdentifier;			
			return state;
		}

		/// <summary>
		/// Loads the root objectic identifier from the view state.
		/// </summary>
		/// <param name="state">The view state to an object from.</param>
		public override void LoadState(object state)
		{
			if (state != null)
			{
				object[] arrState = (object[])state;
				// A null entry from saved state leaves the lazily computed root identifier in
				// place, since the setter only stores values that differ.
				RootObjectIdentifier = arrState[0] as ObjectIdentifier;
                NavigationObjectIdentifier = arrState[1] as ObjectIdentifier;
			}
		}
		#endregion		
	}
}
