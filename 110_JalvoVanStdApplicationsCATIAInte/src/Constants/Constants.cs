using System;

using JalvoVan.Std.Foundation;

namespace JalvoVan.Std.Applications.CATIAIntegration.Constants
{
	/// <summary>
	/// Shared constants for the CATIA integration. KeyPrefix is the prefix for this integration's
	/// keys.
	/// </summary>
	public class Global
	{
		/// <summary>
		/// A string constant representing the key prefix for CATIA.
		/// </summary>
		public const string KeyPrefix = "s.s.a.ci.";

		/// <summary>
		/// A string constant representing the CATIA mechanism name.
		/// </summary>
		public const string CATIADatabaseMechanismName = "CATIA";
	}

    /// <summary>
    /// Represents the paths for the view controls.
    /// </summary>
	public class View
	{

		#region ViewFolder
		/// <summary>
		/// All view paths below are built on this folder, so changing it moves every CATIA view at
		/// once.
		/// </summary>
		private static readonly string ExternalFolder = WebEditor.Constants.AddOn.Url.BaseFolder + @"CATIA/Views/";
		#endregion

		#region ViewNames

		/// <summary>
		/// The UI control that is used to to this integration perpose.
		/// </summary>
		public static readonly string InsertComponent = ExternalFolder + @"InsertComponent/";

        /// <summary>
        /// The UI control that is used to to this integration perpose.
        /// </summary>
		public static readonly string ReplaceComponent = ExternalFolder + @"ReplaceComponent/";

		/// <summary>
		/// The UI control that is used to to this integration perpose.
		/// </summary>
		public static readonly string Open = ExternalFolder + @"Open/";

		/// <summary>
		/// The UI control that is used to to this integration perpose.
		/// </summary>
		public static readonly string ProjectSelector = WebEditor.Constants.View.Object;

		/// <summary>
		/// The UI control that is used to to this integration perpose.
		/// </summary>
		public static readonly string Save = ExternalFolder + @"Save/";

		/// <summary>
		/// The UI control that is used to to this integration perpose.
		/// </summary>
		public static readonly string LifeCycle = ExternalFolder + @"Lifecycle/";

		/// <summary>
		/// The UI control that is used to to this integration perpose.
		/// </summary>
		public static readonly string Main = ExternalFolder + @"Main/";

		/// <summary>
		/// The UI control that is used to to this integration perpose.
		/// </summary>
		public static readonly string Preview = ExternalFolder + @"Preview/"; 

        /// <summary>
        /// No view folder is defined here for callback handling apart from Callback below.
        /// </summary>
        public static readonly string ScenarioRedirect = ExternalFolder + @"ScenarioRedirect/";
        
        /// <summary>
        /// This is the folder for the project manager opened from the save toolbar; the name
        /// differs from the "ProjectManager" frame name.
        /// </summary>
        public static readonly string ProjectManager = ExternalFolder + @"SaveProjectManager/";

        /// <summary>
        /// The UI control that is used to to this integration perpose.
        /// </summary>
        public static readonly string Locate = ExternalFolder + @"Locate/";

        /// <summary>
        /// Callback view folder. Url.Callback adds the page name to it.
        /// </summary>
        public static readonly string Callback = ExternalFolder + @"Callback/";
 
		#endregion		
	}

    /// <summary>
    /// Each entry is a page path with a {0} placeholder for the file extension, so Save with "aspx"
    /// gives View.Save + "Save.aspx".
    /// </summary>
    internal class Url 
    {
        public Url() : base()
        {

        }

        #region Save Urls
        public static readonly string Save = View.Save + @"Save.{0}";
        public static readonly string SaveContextIndicator = View.Save + @"ContextIndicatorPage.{0}";

        public static readonly string LifeCycleBackUrl = View.LifeCycle + @"LifeCycleBackUrl.{0}";

        public static readonly string Preview = View.Preview + @"Preview.{0}";

        public static readonly string ScenarioRedirect = View.ScenarioRedirect + @"Default.{0}";

        //ProjectManager

        public static readonly string ProjectManagerContextIndicator = View.ProjectManager + @"ContextIndicatorPage.{0}";

        public static readonly string ProjectManager = View.ProjectManager + @"ProjectManager.{0}";
        #endregion

        #region callback

        public static readonly string Callback = View.Callback + @"Callback.{0}";
        #endregion

    }

    /// <summary>
    /// Frame names used as navigation targets.
    /// </summary>
    public class Frame
    {
        public Frame()
            : base()
        {
        }

        public static readonly string ProjectManager = "ProjectManager";

        public static readonly string Save = "Save";
    }

    /// <summary>
    /// Represents string constants for the event name triggered in correspondent to the callback function name in CATIA.
    /// </summary>
    public class EventName
    {
        /// <summary>
        /// InsertComponent, ReplaceComponent and Open all raise the same "onSelect" event, so the
        /// CATIA side cannot tell them apart by event name alone.
        /// </summary>
        public const string InsertComponent = "onSelect";
        public const string ReplaceComponent = "onSelect";
        public const string Open = "onSelect";
        public const string Connect = "onConnect";
        public const string Disconnect = "onDisconnect";
        public const string SelectDatabase = "onDBSelect";
        public const string SaveComplete = "onSaveComplete";
        public const string RequestConfirm = "onSaveRequestConfirm";
        public const string Cancel = "onCancel";
        public const string HighlightInCATIA = "onHighlightInCATIA";
    }

    /// <summary>
    /// Represents string constants of parameters used in the integration with CATIA.
    /// </summary>
    public class EventParameter
    {		
		/// <summary>
		/// These names are case-sensitive keys, and the casing is mixed: "USID", "OperationId" and
		/// "TicketId" differ from the camel-case keys below.
		/// </summary>
		public const string Usid = "USID";
		public const string UserId = "userId";
		public const string DatabaseId = "databaseId";
		public const string ReplicaId = "replicaId";
		public const string OperationId = "OperationId";
		public const string TicketId = "TicketId";
		public const string ClassId = "classId";		
		public const string ObjectId = "objectId";		
		public const string FileId = "fileId";
		public const string FileVersion = "fileVersion";
		public const string ComponentName = "componentName";

		/// <summary>
		/// Parameter that carries the callback script.
		/// </summary>
		public const string CallbackScript = "CallbackScript";		
    }

	/// <summary>
	/// Represent the menu commands.
	/// </summary>
	public class MenuCommand  
	{

        /// <summary>
        /// Represent the ok command.
        /// </summary>
        public const string Ok = "std.CAIOk";

        /// <summary>
        /// Represent the cancel command.
        /// </summary>
        public const string Cancel = "std.CAICancel";

        /// <summary>
        /// Represent the HighlightInCATIA command.
        /// </summary>
        public const string HighlightInCATIA = "std.CAIHighlight";

		/// <summary>
		/// Represent the savedSearches command.
		/// </summary>
		public const string SavedSearches = "std.CAISavedSearches";

		/// <summary>
		/// Represent the Preferences command.
		/// </summary>
		public const string Preferences = "std.CAIPreferences";

		/// <summary>
		/// Represent the find command.
		/// </summary>
		public const string Find = "std.CAIFind";

		/// <summary>
		/// Represent the create new object command.
		/// </summary>
		public const string CreateNewObject = "std.CAICreateANewObject";

        /// <summary>
        /// Represent the skip command.
        /// </summary>
        public const string Skip = "std.CAISkip";

        /// <summary>
        /// Reperesent the project selector cancel command.
        /// </summary>
        public const string ProjectSelectorCancel = "std.CAIProjSelCancel";

        /// <summary>
        /// Represent the home command.
        /// </summary>
        public const string Home = "std.CAIHome";
	}

	/// <summary>
	/// Represent the menu contexts.
	/// </summary>
	public class MenuContext  
	{
		/// <summary>
		/// Represent the ok menu context.
		/// </summary>
		public const string Ok = "std.CtxCAIOK";

		/// <summary>
		/// Represent the cancel menu context.
		/// </summary>
		public const string Cancel = "std.CtxCAICancel";

		/// <summary>
		/// Represent the CATIA integration menu context.
		/// </summary>
		public const string CATIAIntegration = "std.CtxCAI";

        /// <summary>
        /// Represents the project selector menu context.
        /// </summary>
        public const string ProjectSelector = "std.CtxCAIProjectSelector";

        /// <summary>
        /// Represents the search menu context.
        /// </summary>
        public const string Search = "std.CtxCAISearchCommon";

        /// <summary>
        /// Represent the hilight menu context.
        /// </summary>
        public const string HighLight = "std.CtxHighlight";
	}

    /// <summary>
    /// Represents CATIA specific parameter values.
    /// </summary>
	public class ParameterValue
	{
		/// <summary>
		/// Represents the CATIA IC parameter.
		/// </summary>
		public const string InsertComponent = "IC";

        /// <summary>
        /// Represents the CATIA FC parameter.
        /// </summary>
		public const string FindComponent = "FC";
  
        /// <summary>
        /// Represents the CATIA RC parameter.
        /// </summary>
		public const string ReplaceComponent = "RC";

        /// <summary>
        /// Represents the CATIA Save parameter.
        /// </summary>
		public const string Save = "S";

        /// <summary>
        /// Represents the CATIA Project Selector parameter.
        /// </summary>
		public const string ProjectSelector = "PS";

        /// <summary>
        /// Represents the CATIA Open parameter.
        /// </summary>
		public const string Open = "O";

        /// <summary>
        /// Represents the open read only value.
        /// </summary>
        public const string OpenReadOnly = "ORO";

        /// <summary>
        /// Represents the replace with selected revision value.
        /// </summary>
        public const string ReplaceWithSelectedRevision = "RWSR";

        /// <summary>
        /// Represents the smart file explorer value.
        /// </summary>
        public const string SmartFileExplorer = "SFE";

        /// <summary>
        /// Represents the start integration operation value.
        /// </summary>
        public const string StartIntegrationOperation = "SIO";

        /// <summary>
        /// Represents the locate value.
        /// </summary>
        public const string Locate = "L";
     }

    /// <summary>
    /// Represents Host Application specific parameters.
    /// </summary>
	public class HostApplicationParameters
	{
		/// <summary>
		/// Represents the host application parameters separator.
		/// </summary>
		public const string Separator = ";";
	}

    /// <summary>
    /// Attributes of the file objects the add-on reads.
    /// </summary>
    internal class AttributeNames
    {
        public const string FILE_ID = "FILE_ID";
        public const string TDM_FILE_VERSION = "TDM_FILE_VERSION";
        public const string TDM_COMPONENT_NAME = "TDM_COMPONENT_NAME";
    }

    /// <summary>
    /// Request parameter names, kept apart from the public event parameters.
    /// </summary>
    internal class Parameter
    {
        #region Components - parameter

        // working with the s.s.a.we.v.o.so parameter

        /// <summary>
        /// Represents the object selector components parameter.
        /// </summary>
        public const string Components = "s.s.a.we.v.o.so";
        #endregion
        #region Search

        // working with the ap.FID and ap.CN parameters

        /// <summary>
        /// Represents the File Id parameter used in the project selector view.
        /// </summary>
        public const string FileId = "ap.FID";

        /// <summary>
        /// Represents the Document Name parameter used in the project selector view.
        /// </summary>
        public const string ComponentName = "ap.CN";
        #endregion
    }

	/// <summary>
	/// Names of client-side script functions. DoNothing is a javascript: URL that does nothing when
	/// used as a link.
	/// </summary>
	internal class ScriptName 
	{
		#region Save
		/// <summary>
		/// These names must match the functions defined in the save page script.
		/// </summary>
		public const string DisabledOpenAction = "disabledOpenActionButton";
		public const string EnabledOpenAction = "enabledOpenActionButton";
		public const string DoNothing = "javascript:var s;";
		public const string RedirectToSave = "redirectToSave";
		public const string SaveCall = "saveCall";
		public const string CancelCall = "cancelCall";
		public const string SavePanelVisibility = "savePanelVisibility";
		public const string SavePanelVisibilityCall = "savePanelVisibilityCall";
		#endregion
	}

	/// <summary>
	/// Represents configuration keys used for the CATIA integration.
	/// </summary>
	internal class ConfigurationKeys 
	{
		/// <summary>
		/// A string constant for the key representing the enable/disable save as capability.
		/// </summary>
		public const string SaveAsDialog = "saveAsDialog";

		/// <summary>
		/// Represents the key for the link to main class feature.
		/// </summary>
        public const string LinkToMainClass = "CATIA.LinkToMainClass";
	}

	/// <summary>
	/// Represent the Hard Coded Menu names.
	/// </summary>
	internal class HardCodedMenuName
    {
        #region Project Manager

        /// <summary>
        /// Names of the project manager's hard-coded menu items.
        /// </summary>
        public const string ProjectManagerAdvanced = "mnuAdvanced";
		public const string ProjectManagerCancel = "mnuCancel";
		public const string ProjectManagerSave = "mnuSave";
        public const string ProjectManager = "mnuProjectManager";
        #endregion
    }

	/// <summary>
	/// Represents the Open DialogParameters constants.
	/// </summary>
	internal class OpenDialogParameters 
	{
        /// <summary>
        /// Represents the constant with the default quick search screen name.
        /// </summary>
        public const string quickSearchScreenNodeName = "openDialogDefaultQuickSearchScreen";

        /// <summary>
        /// Represents the constant with the default quick search name.
        /// </summary>
        public const string quickSearchNameNode = "openDialogDefaultQuickSearchName";
	}

	/// <summary>
	/// Represents the callback parameter strings
	/// </summary>
	internal class CallBackParameter 
	{
		/// <summary>
		/// A string constant representing the process on open existing document event.
		/// </summary>
		public const string OnOpenEventName = "OnOpenExistingDocument";

	}

    /// <summary>
    /// Configuration set names and keys.
    /// </summary>
    internal class Config 
    {
        /// <summary>
        /// Represents the constant with the name of the connection to the configuration server.
        /// </summary>
        public const string ConfigurationSetUri = "jalvovan.std.integration.config";

        /// <summary>
        /// Key for the base temporary folder in the configuration set.
        /// </summary>
        public const string BaseTempFolder = "baseTempFolder";

        /// <summary>
        /// Represents the constant with the name of the connection to the legacy preferences configuration server.
        /// </summary>
        public const string legacyPreferencesConfigurationSetUri = "jalvovan.std.legacyPreferences.config";
    }
}
