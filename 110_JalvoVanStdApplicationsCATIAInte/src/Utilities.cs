using System;
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using System.Web.UI.HtmlControls;
using JalvoVan.Std.Foundation;
using JalvoVan.Std.Applications.WebEditor;
using JalvoVan.Std.Web;
using JalvoVan.Std.Web.External;
using JalvoVan.Std.Interop.JalvoVan.SmUtil;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
namespace JalvoVan.Std.Applications.CATIAIntegration
{
	/// <summary>
	/// Summary description for Utilities.
	/// </summary>
	public class Utilities
	{
		#region Public Functions
		/// <summary>
		/// Scan all frames and returns the frame that includes the function
		/// </summary>
		/// <returns></returns>
		internal static string GetFrameThatIncludeFunction()
		{
			// Returned as a bare function definition with no script tags, so callers must embed it
			// in a script block they build. The search checks the given frame first, then recurses
			// depth-first into child frames and returns the first match, or null. Errors such as
			// cross-frame access are alerted and the search goes on.
			string scriptText=
				@"
			function __JalvoVan_Navigation_getFrameByFunctionName(currentFrame, functionName) 
			{
				try 
				{
					if (currentFrame && typeof(eval('currentFrame.' + functionName)) != 'undefined')
					{
						return currentFrame;
					}
				}
				catch(e) 
				{
					alert(e.description);
				}
  
				try 
				{
					if (currentFrame.window.frames)
					{
						for (var j = 0; j < currentFrame.window.frames.length; j++) 
						{
							var myFrame = currentFrame.window.frames[j];
							var mytFrame = __JalvoVan_Navigation_getFrameByFunctionName(myFrame, functionName);
							if (mytFrame)
								return mytFrame;
						}
					}
				}
				catch(e) 
				{
					alert(e.description);
				}

				return null;
			}
			";
			return scriptText;
		}

		/// <summary>
		/// Get the title for the 'Save As' dialog
		/// </summary>
		/// <returns></returns>
		internal static string GetSavePageTitle()
		{
			// The third argument is the text used when no translation is found.
			return NlsUtility.GetTranslatedMessageToHtml("jalvovan.std.NLS.Controls.AddOn.Catia","LBLSAVEAS","Save As");
		}

		/// <summary>
		/// Retrives the database mechanism name
		/// </summary>
		/// <returns></returns>
		internal static string GetDatabaseMechanismName()
		{
			// Returns the "ap.HAN" request value when it is present and non-empty, otherwise
			// "CATIA". An exception while reading the request also falls back to "CATIA".
			string databaseMechanismName = String.Empty;
			try
			{
				if (HttpContext.Current != null && HttpContext.Current.Request != null)
				{
					databaseMechanismName = HttpContext.Current.Request["ap.HAN"];
					if (databaseMechanismName != null && databaseMechanismName != String.Empty)
					{
						return databaseMechanismName;
					}
				}
			}
			catch (Exception e)
			{
				LogEvent.WriteEventWithStackTrace(LogEventEnum.Information, e.Message);
				return "CATIA";
			}
			return "CATIA";
		}

		/// <summary>
		/// This function operate send a string of CLSM_ID of classes from the catia behavior 
		/// for example : '113143344,113143344,113143344' where 113143344 is an id of a catia behavior
		/// </summary>
		/// <returns>A collection of string contains the CLSM_ID of clases of catia behavior</returns>
		private static string[] GetRelatedClassBehaviorIds()
		{
			// Check classes behavior and validate the selected object
			ISmSession smSession = SessionUtility.SmSession;
			string[] classBehaviors = null;

			// Returns null rather than an empty array when the mechanism is not managed, and
			// callers must test for both.
			if (smSession.MetaInfo.DatabaseMechanismManaged(GetDatabaseMechanismName()) == false)
				return (null);

			StringCollection classBehaviorCollection = new StringCollection();

			// This looks up the mechanism name a second time, so it depends on the request still
			// holding the same "ap.HAN" value as the check above.
			int databaseMechanismId = smSession.MetaInfo.DatabaseMechanismByName[GetDatabaseMechanismName()].Id;
			ISmClassMechanisms smClassMechanisms = smSession.MetaInfo.AllClassMechanisms;
			
			ISmClassMechanism smClassMechanism;
			int collectedDatabaseMechanismId;
			string collectedClassId = String.Empty;
			
			//Iterate over all class mechanisms
			for(int i = 0, length = smClassMechanisms.Count; i < length ; i++)
			{
				smClassMechanism = (ISmClassMechanism)smClassMechanisms[i];
				collectedDatabaseMechanismId = ((ISmClassMechanism)smClassMechanism).Data.ValueAsInteger("DB_MECHANISM_ID");
				collectedClassId = Convert.ToString(((ISmClassMechanism)smClassMechanism).Id);
				if (databaseMechanismId == collectedDatabaseMechanismId)
				{
					classBehaviorCollection.Add(collectedClassId);
				}
			}

			// An empty array comes back when nothing matches, which the caller treats as no
			// allowed mechanism.
			classBehaviors = new string[classBehaviorCollection.Count];
			classBehaviorCollection.CopyTo(classBehaviors, 0);
			return (classBehaviors);
		}

		/// <summary>
		/// This function check if the selected object fits to one of catia mechanism
		/// </summary>
		/// <param name="smObject"></param>
		/// <returns>True is the object fit to one of classes in the 'classBehaviors' or False otherwise</returns>
		internal static bool IsAllowSelectionOnObject(ISmObject smObject)
		{
			bool result = false;
			int mechanismId = 0;
			// A null object, a class that is not file managed, or no matching mechanism all give
			// false.
			if (smObject == null)
				return (result);

			//Get specific smClass
			if (smObject.SmClass.FileManaged == false)
				return (result);
			
			string[] classBehaviors = Utilities.GetRelatedClassBehaviorIds();
			if (classBehaviors != null)
			{
				//Iterate over collection
				for (int i = 0; i < classBehaviors.Length; i++)
				{
					// The ids were stored as strings, so they are parsed back to int here, and the
					// first match ends the loop.
					mechanismId = Convert.ToInt32(classBehaviors.GetValue(i));
					//Check if class manage it
					if (smObject.SmClass.MechanismManaged(mechanismId))
					{
						result = true;
						break;
					}
				}
			}
			return (result);
		}

		/// <summary>
		/// Split the view parameter and return the requested editor action
		/// </summary>
		/// <param name="hostApplicationViewParameter"></param>
		/// <returns></returns>
		internal static string GetViewModeFromUrlParameter(string hostApplicationViewParameter)
		{
			// Only the part before the first ';' is returned. For example "IC;x;y" decoded gives
			// "IC", and a null or empty input gives an empty string.
			if (hostApplicationViewParameter != null && hostApplicationViewParameter != String.Empty)
			{
				hostApplicationViewParameter = HttpContext.Current.Server.UrlDecode(hostApplicationViewParameter);
				string[] viewParameterArray =	hostApplicationViewParameter.Split(";".ToCharArray());
				return(viewParameterArray[0]);
			}
			return(String.Empty);
		}

		/// <summary>
		/// Registers the javascript function 'redirectToSave'
		/// </summary>
		/// <param name="clientScript"></param>
		/// <param name="smObject"></param>
		internal static void RegisterRedirectToSaveScript(ClientScriptHelper clientScript, ISmObject smObject)
		{
			// Built before the script so the save URL carries the current request's "ap.*"
			// connection parameters.
			string baseSaveUrl = Utilities.GetBaseSaveUrl();
			
			// The script below calls __JalvoVan_Navigation_getFrame, which comes from this
			// navigation script.
			ScriptUtility.RegisterNavigationScript(clientScript);

			StringBuilder scriptText = new StringBuilder();
			string startupScriptKey = "rsk";

			// Set start of script scope
			scriptText.Append("<script language=\"javascript\"> \n");

			string linkToObjectClassId = clientScript.Page.Request["LTPCID"];
			string linkToObjectObjectId = clientScript.Page.Request["LTPOID"];
			int linkToClassIdValue;
			int linkToObjectIdValue;
			
			// The link target comes from the object when there is one, then from the LTPCID/LTPOID
			// request values if both parse as integers, and otherwise it is 0/0, which the script
			// treats as no link.
			if (smObject != null)
			{
				scriptText.Append("var saveCalssId = " + smObject.ClassId + "; \n");
				scriptText.Append("var saveObjectId = " + smObject.ObjectId + "; \n");
			}
			else if (linkToObjectClassId != null && linkToObjectClassId != String.Empty && linkToObjectObjectId != null && linkToObjectObjectId != String.Empty
				&& int.TryParse(linkToObjectClassId, out linkToClassIdValue) && int.TryParse(linkToObjectObjectId, out linkToObjectIdValue))
			{
				scriptText.Append("var saveCalssId = " + linkToClassIdValue + "; \n");
				scriptText.Append("var saveObjectId = " + linkToObjectIdValue + "; \n");
			}
			else
			{
				scriptText.Append("var saveCalssId = 0; \n");
				scriptText.Append("var saveObjectId = 0; \n");
			}

			scriptText.Append(GetFrameThatIncludeFunction());

			// When any frame defines savedClicked, that handler takes over and no navigation
			// happens. Otherwise the Content frame is sent to the save URL with the link, ATD and
			// PS flags appended.
			scriptText.Append("function redirectToSave(isLinkToObject, isAddToDesktop, performSave)");
			scriptText.Append("{ \n");
			scriptText.Append("	var redirectFrame = null; \n");
			scriptText.Append("	redirectFrame = __JalvoVan_Navigation_getFrameByFunctionName(window.top, 'savedClicked'); \n");
			scriptText.Append("	if(redirectFrame != null) \n");
			scriptText.Append("	{ \n");
			scriptText.Append("		redirectFrame.savedClicked(); \n");
			scriptText.Append("		return; \n");
			scriptText.Append("	} \n");
			scriptText.Append("  var linkToObjectNeeded = false; \n");
			scriptText.Append("  var saveUrl = '" + HttpUtility.JavaScriptStringEncode(baseSaveUrl) + "'; \n");
			scriptText.Append("	if(isLinkToObject && saveCalssId > 0 && saveObjectId > 0) \n");
			scriptText.Append("	{ \n");
			scriptText.Append("		linkToObjectNeeded = true; \n");
			scriptText.Append("	} \n");
			scriptText.Append("	if(linkToObjectNeeded) \n");
			scriptText.Append("	{ \n");
			scriptText.Append("		saveUrl += '&LTPCID=' + saveCalssId; \n");
			scriptText.Append("		saveUrl += '&LTPOID=' + saveObjectId; \n");
			scriptText.Append("	} \n");
			scriptText.Append("	else \n");
			scriptText.Append("	{ \n");
			scriptText.Append("		saveUrl += '&LTPCID= 0'; \n");
			scriptText.Append("		saveUrl += '&LTPOID= 0'; \n");
			scriptText.Append("	} \n");
			scriptText.Append("	saveUrl += '&ATD=' + isAddToDesktop; \n");
			scriptText.Append("	saveUrl += '&PS=' + performSave; \n");
			scriptText.Append("	var framObject = __JalvoVan_Navigation_getFrame('Content'); \n");
			scriptText.Append("	if(framObject) \n");
			scriptText.Append("	{ \n");
			scriptText.Append("		framObject.location.href =  saveUrl; \n");
			scriptText.Append("	} \n");
			scriptText.Append("} \n");

			// Set end of script context
			scriptText.Append("</script> \n");

			// The key is fixed, so only the first registration on a page takes effect and later
			// calls with another object are ignored.
			if (clientScript.IsStartupScriptRegistered(startupScriptKey) == false)
			{
				//Register the Javascript to the hidden field
				clientScript.RegisterStartupScript(startupScriptKey, scriptText.ToString(), false);
			}
		}

		/// <summary>
		/// Registers the javascript function 'savePanelVisibility'
		/// </summary>
		/// <param name="clientScript"></param>
		/// <param name="savePanelTable"></param>
		internal static void RegisterSavePanelVisibilityScript(ClientScriptHelper clientScript, HtmlTable savePanelTable)
		{
			StringBuilder scriptText = new StringBuilder();
			string startupScriptKey = "spvsk";

			// Set start of script scope
			scriptText.Append("<script language=\"javascript\"> \n");
			scriptText.Append("function savePanelVisibility(isDisplayed)");
			scriptText.Append("{ \n");
			// The ClientID is read at registration time, so the table must already sit in its
			// final naming container.
			scriptText.Append("	var saveTable = document.getElementById('" + savePanelTable.ClientID + "') \n");
			scriptText.Append("	if(saveTable && saveTable != 'undefined') \n");
			scriptText.Append("	{ \n");
			scriptText.Append("		if(isDisplayed) \n");
			scriptText.Append("			saveTable.style.visibility = 'visible'; \n");
			scriptText.Append("		else \n");
			scriptText.Append("			saveTable.style.visibility = 'hidden'; \n");
			scriptText.Append("	} \n");
			scriptText.Append("} \n");

			// Set end of script context
			scriptText.Append("</script> \n");

			if (clientScript.IsStartupScriptRegistered(startupScriptKey) == false)
			{
				//Register the Javascript to the hidden field
				clientScript.RegisterStartupScript(startupScriptKey, scriptText.ToString(), false);
			}
		}

		/// <summary>
		/// Registers the javascript function 'savePanelVisibility'
		/// </summary>
		/// <param name="clientScript">The client script.</param>
		/// <param name="callOnPageLoad">if set to <c>true</c> [call on page load].</param>
		/// <param name="isDisplayed">if set to <c>true</c> [is displayed].</param>
		internal static void RegisterSavePanelVisibilityScriptCall(ClientScriptHelper clientScript, bool callOnPageLoad, bool isDisplayed)
		{
			StringBuilder scriptText = new StringBuilder();
			ScriptUtility.RegisterNavigationScript(clientScript);
			string startupScriptKey = "spvsck";

			// Set start of script scope
			scriptText.Append("<script language=\"javascript\"> \n");
			scriptText.Append("function savePanelVisibilityCall(isDisplayed)");
			scriptText.Append("{ \n");
			scriptText.Append("	var framObject = __JalvoVan_Navigation_getFrame('ToolBar'); \n");
			scriptText.Append("	if(framObject) \n");
			scriptText.Append("	{ \n");
			scriptText.Append("		if(typeof(framObject.savePanelVisibility) != 'undefined') \n");
			scriptText.Append("			 framObject.savePanelVisibility(isDisplayed); \n");
			scriptText.Append("	} \n");
			scriptText.Append("} \n");
			if (callOnPageLoad)
			{
				// The C# bool is lower-cased so it becomes a JavaScript true/false literal.
				scriptText.Append("savePanelVisibilityCall(" + isDisplayed.ToString().ToLower() + "); \n");
			}

			// Set end of script context
			scriptText.Append("</script> \n");

			if (clientScript.IsStartupScriptRegistered(startupScriptKey) == false)
			{
				//Register the Javascript to the hidden field
				clientScript.RegisterStartupScript(startupScriptKey, scriptText.ToString(), false);
			}
		}

		/// <summary>
		/// Returns the base save fails url, used for redirecting when the file needs to be saved
		/// </summary>
		/// <returns></returns>
		internal static string GetBaseSaveUrl()
		{
			//For save database connection is needed this string instance stores the necessary important HTTP request parameters (with those values connection to the database is made)
			string baseUrl = "ap.HAN" + '=' + HttpUtility.UrlEncode(HttpContext.Current.Request["ap.HAN"]) + '&' + "ap.HAVP" + '=' + HttpUtility.UrlEncode(HttpContext.Current.Request["ap.HAVP"]) + '&' + "ap.TID" + '=' + HttpUtility.UrlEncode(HttpContext.Current.Request["ap.TID"]) + '&' + "ap.OID" + '=' + HttpUtility.UrlEncode(HttpContext.Current.Request["ap.OID"])+ '&' + "ap.AMS" + '=' + "FALSE" + '&' + "ap.CS" + '=' + "TRUE";
            // The "ap.*" values are URL-encoded because they are copied from the current request.
            // The "ap.AMS" and "ap.CS" values are always FALSE and TRUE.
            string pageName = string.Format(Constants.Url.Save, ApplicationUtility.GetPagesExtension());
			string fullUrl = pageName + '?' + baseUrl;
			return (fullUrl);
		}

		/// <summary>
		/// Adds the previous, forward buttons to the toolbar
		/// </summary>
		/// <param name="toolbarCommandsData"></param>
		public static void AddPreviousForwardButtonsToToolbar(JalvoVan.Std.Web.External.Toolbar.ICommandsData toolbarCommandsData)
		{
			HyperLink hlPrevious = new HyperLink();
			hlPrevious.ID = "hlPrevious";
			hlPrevious.ToolTip = NlsUtility.GetTranslatedMessageToHtml("jalvovan.std.NLS.Controls.AddOn.Catia","LBLPREVIOUS","Previous");
			// The history moves happen in the second frame of the parent window. NavigateUrl "#"
			// keeps the link itself from navigating.
			hlPrevious.Attributes.Add(HtmlTextWriterAttribute.Onclick.ToString(), "window.parent.frames(1).history.go(-1);");
            hlPrevious.ImageUrl = JalvoVan.Std.Applications.WebEditor.Constants.Global.ImagesFolder + "Button_Back.gif";
			hlPrevious.NavigateUrl = "#";
			hlPrevious.CssClass = "cursor: hand";

			LiteralControl lcBetwenText = new LiteralControl();
			lcBetwenText.ID = "lc";
			lcBetwenText.Text = "&nbsp;";

			HyperLink hlForward = new HyperLink();
			hlForward.ToolTip = NlsUtility.GetTranslatedMessageToHtml("jalvovan.std.NLS.Controls.AddOn.Catia","LBLFORWARD","Forward");
			hlForward.Attributes.Add(HtmlTextWriterAttribute.Onclick.ToString(), "window.parent.frames(1).history.go(1);");
            hlForward.ImageUrl = JalvoVan.Std.Applications.WebEditor.Constants.Global.ImagesFolder + "Button_Forward.gif";
			hlForward.NavigateUrl = "#";
			hlForward.CssClass = "cursor: hand";

			toolbarCommandsData.ToolbarHtmlTableCell.Controls.Add(hlPrevious);
			toolbarCommandsData.ToolbarHtmlTableCell.Controls.Add(lcBetwenText);
			toolbarCommandsData.ToolbarHtmlTableCell.Controls.Add(hlForward);
		}

		/// <summary>
		/// Returns true if the object is checked-out or new
		/// </summary>
		/// <param name="smObject"></param>
		/// <returns></returns>
		public static bool IsObjectCheckedOutOrNew(ISmObject smObject)
		{
			// an empty file is a saved file
			if (smObject == null)
			{
				return(false);
			}

			int state = -1;
			
			ISmSessionUtil smSessionUtil = new SmSessionUtil();
			smSessionUtil.Init(smObject.ObjectStore.Session);

			// if this object is new, return true. this code is added to fix the bug that 
			// when a catpart is open for edit, and the checkin is done - the original citpart 
			// will stay checkin and open, while the new will keep opened after check in.
			// the fix is that if the new object is open after checkin, it will be opened as new,
			// so we need to check this case and return the proper status
			state = (int)smObject.get_Value("STATE");
			// The checkout comparison comes first, so it wins if two operations share a target
			// state.
			if (state == smSessionUtil.GetTargetState(SessionUtility.SmSession.MetaInfo.SmOperationByName["CHECKOUT"],false).ObjectId)
			{
				return true;
			}

			// if checked in or approved, file is saved
			if (state == smSessionUtil.GetTargetState(SessionUtility.SmSession.MetaInfo.SmOperationByName["CHECKIN"],false).ObjectId)
			{
				return false;
			}

			if (state == smSessionUtil.GetTargetState(SessionUtility.SmSession.MetaInfo.SmOperationByName["APPROVE"],false).ObjectId)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Registers the javascript function 'Callback'
		/// </summary>
		/// <param name="clientScript"></param>
		/// <param name="smObject">The original SmSelectable that has been opened.</param>
		internal static void RegisterRedirectToOpenDialogPage(ClientScriptHelper clientScript, ISmObject smObject, IAddOnManager addOnManager)
		{
			// Nothing is registered for a null object or for a file type that is not CATIA.
			if (smObject == null)
			{
				return;
			}
			PageParametersCollection parameters = new PageParametersCollection();
			parameters["CID"] = smObject.ClassId.ToString();
			parameters["OID"] = smObject.ObjectId.ToString();
			parameters["cflc"] = "false";
            string pageName = string.Format(JalvoVan.Std.Applications.WebEditor.Constants.Url.OpenDialog, ApplicationUtility.GetPagesExtension());
			pageName = addOnManager.GenerateNavigateUrl(pageName, parameters, true);
			if (JalvoVan.Std.Applications.WebEditor.Utilities.IsCATIAFileType(smObject))
			{
				JalvoVan.Std.Applications.WebEditor.Utilities.RegisterPopUpScriptCall("openDialogCall", "openDialog", "dialogOpener", clientScript, String.Empty);
				// The dialog function is 375 by 220. The call function named openDialogCall opens
				// it through "dialogOpener".
				JalvoVan.Std.Applications.WebEditor.Utilities.RegisterPopUpDialogScript("openDialog", pageName, 375, 220, clientScript, "dialogOpener");
			}
		}

		/// <summary>
		/// Registers the javascript function 'Callback'
		/// </summary>
		/// <param name="clientScript"></param>
		/// <param name="smObject">The original SmSelectable that has been opened.</param>
		internal static void RegisterRedirectToCallbackPage(ClientScriptHelper clientScript, ISmObject smObject, IAddOnManager addOnManager)
		{
			StringBuilder scriptText = new StringBuilder();
			string startupScriptKey = "rcp";
			
			string fileId = string.Empty;
			string componentName = string.Empty;

			// With a null object the file id and component name are sent as empty strings.
			if (smObject!=null)
			{
				fileId = smObject.Data.ValueAsString("TDM_FILE_ID");
				componentName = smObject.Data.ValueAsString("TDM_COMPONENT_NAME");
			}

			PageParametersCollection parameters = new PageParametersCollection();
			parameters["ap.FID"] = fileId;
			parameters["ap.CN"] = componentName;
            string pageName = string.Format(JalvoVan.Std.Applications.CATIAIntegration.Constants.Url.Callback, ApplicationUtility.GetPagesExtension());
			string url = addOnManager.GenerateNavigateUrl(pageName, parameters);
			string openerFrame = "Content";
			
			scriptText.Append("<script language=\"javascript\"> \n");
			scriptText.Append("<!--\n");
			// This defines openDialogCall, the same name the open-dialog and lifecycle helpers
			// use, so only one of them should be registered on a page.
			scriptText.Append("function " + "openDialogCall" + "()\n");
			scriptText.Append("{ \n");
			
			if (JalvoVan.Std.Applications.WebEditor.Utilities.IsCATIAFileType(smObject) && url != null)
			{
				if (!String.Empty.Equals(openerFrame))
				{
					ScriptUtility.RegisterNavigationScript(clientScript);
					scriptText.Append("var Sm_Nav = new JalvoVan_Navigation();\n");
					scriptText.Append("var theFrame = Sm_Nav.getFrame(\"" + openerFrame + "\");\n");
					scriptText.Append("if (theFrame)\n");
					scriptText.Append("theFrame.document.location.href = \"" + url + "\";\n");
				}
				else
				{
					scriptText.Append("\t" + "document.location.href = \"" + url + "\";\n");
				}
			}
			//End of the function
			scriptText.Append("} \n");

			scriptText.Append("//-->\n");
			scriptText.Append("</script> \n");

			if (clientScript.IsStartupScriptRegistered(startupScriptKey) == false)
			{
				//Register the JavaScript to the hidden field.
				clientScript.RegisterStartupScript(startupScriptKey, scriptText.ToString(), false);
			}
			
		}

		/// <summary>
		/// Registers the javascript function 'Lifecycle'.
		/// </summary>
		/// <param name="clientScript"></param>
		/// <param name="smObject">The original SmSelectable that has been opened.</param>
		internal static void RegisterRedirectToLifecyclePage(ClientScriptHelper clientScript, ISmObject smObject, IAddOnManager addOnManager)
		{
			StringBuilder scriptText = new StringBuilder();
			// The key "rcp" is shared with RegisterRedirectToCallbackPage, so whichever helper
			// registers first wins.
			string startupScriptKey = "rcp";
			
			PageParametersCollection parameters = new PageParametersCollection();
			// smObject is used without a null check, unlike the sibling helpers.
			parameters["CID"] = smObject.ClassId.ToString();
			parameters["OID"] = smObject.ObjectId.ToString();
			parameters["NTOF"] = "false";
			parameters["NNC"] = "TRUE";
			
			//CopyFile operation
			ISmOperation lcOperation = null;
			// The lifecycle page receives the id of the "CopyFile" operation.
			lcOperation = SessionUtility.SmSession.MetaInfo.SmOperationByName["CopyFile"];
			parameters["ap.LCOID"] = lcOperation.Id.ToString();
            string pageName = string.Format(JalvoVan.Std.Applications.WebEditor.Constants.Url.Lifecycle, ApplicationUtility.GetPagesExtension());
			string url = addOnManager.GenerateNavigateUrl(pageName, parameters);
			string openerFrame = "Content";
			
			scriptText.Append("<script language=\"javascript\"> \n");
			scriptText.Append("<!--\n");
			scriptText.Append("function " + "openDialogCall" + "()\n");
			scriptText.Append("{ \n");
			
			if (JalvoVan.Std.Applications.WebEditor.Utilities.IsCATIAFileType(smObject) && url != null)
			{
				if (!String.Empty.Equals(openerFrame))
				{
					ScriptUtility.RegisterNavigationScript(clientScript);
					scriptText.Append("var Sm_Nav = new JalvoVan_Navigation();\n");
					scriptText.Append("var theFrame = Sm_Nav.getFrame(\"" + openerFrame + "\");\n");
					scriptText.Append("if (theFrame)\n");
					scriptText.Append("theFrame.document.location.href = \"" + url + "\";\n");
				}
				else
				{
					scriptText.Append("\t" + "document.location.href = \"" + url + "\";\n");
				}
			}
			//End of the function
			scriptText.Append("} \n");

			scriptText.Append("//-->\n");
			scriptText.Append("</script> \n");

			if (clientScript.IsStartupScriptRegistered(startupScriptKey) == false)
			{
				//Register the JavaScript to the hidden field.
				clientScript.RegisterStartupScript(startupScriptKey, scriptText.ToString(), false);
			}
			
		}
		
		/// <summary>
		/// Gets the relevant string for open file button in Catia default menu,
		/// which enables an open from nonagent's dialog.
		/// </summary>
		/// <returns>relevant string</returns>
		public static string RetrieveOpenFileFuctionName() {
			string buttonString = "javascript:" + "OpenFile" + "();";
			return(buttonString);
		}

		/// <summary>
		/// Gets a boolean value that indicates if the CATIA.LinkToMainClass key is set.
		/// </summary>
		public static bool IsLinkToMainClassKeySet() {
			// Only a value of "yes", in any case, counts as set. A missing or empty value is
			// false.
			string linkToMainClassKey = (string)Configuration.GetInstance()["jalvovan.std.legacyPreferences.config", "CATIA.LinkToMainClass"];
			if ((linkToMainClassKey==null)||(linkToMainClassKey.Length==0))
			{
				return(false);
			}

			if (linkToMainClassKey.ToLower()=="yes")
			{
				return(true);
			}

			return(false);
		}

		public static bool NeedToHandleEndOperation(string endOperationStr)
		{
			// True only for "true" in any case. Null or empty input gives false.
			if ((endOperationStr!=null)&&(endOperationStr.Length>0)&&(endOperationStr.ToLower()=="true"))
			{
				return(true);
			} 
			
			return(false);
		}
			
		#endregion
	}
}
