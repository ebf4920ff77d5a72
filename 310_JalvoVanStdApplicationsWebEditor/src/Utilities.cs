using System;
using System.IO;
using System.Web;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Web;
using JalvoVan.Std.Web.External;
using JalvoVan.Std.Foundation.Integration.Objects;

namespace JalvoVan.Std.Applications.WebEditor
{
	/// <summary>Helpers of the WebEditor pages and add-ons.</summary>
	public class Utilities
	{
		/// <summary>The URL's folder: scheme, host and path up to its last separator, without file name and query.</summary>
		public static string RemoveFileNameFromURL(Uri url)
		{
			string path = url.GetLeftPart(UriPartial.Path);
			return path.Substring(0, path.LastIndexOf('/') + 1);
		}

		/// <summary>Whether the object's file (FILE_NAME) is a CATIA V5 part, product or drawing.</summary>
		public static bool IsCATIAFileType(ISmObject smObject)
		{
			if (smObject == null || !smObject.SmClass.AttributeExists("FILE_NAME")) return false;
			string extension = Path.GetExtension(Convert.ToString(smObject.get_Value("FILE_NAME")));
			return Array.IndexOf(new string[] { ".catpart", ".catproduct", ".catdrawing" }, extension.ToLowerInvariant()) >= 0;
		}

		/// <summary>
		/// Registers the script function that opens a dialog window on the URL (width, height); the window is
		/// kept in the page's variable openerName.
		/// </summary>
		public static void RegisterPopUpDialogScript(string functionName, string url, int width, int height, ClientScriptHelper clientScript, string openerName)
		{
			clientScript.RegisterStartupScript(functionName, "var " + openerName + " = null;\nfunction " + functionName + "()\n{\n\t" + openerName + " = window.open("
				+ HttpUtility.JavaScriptStringEncode(url, true) + ", " + HttpUtility.JavaScriptStringEncode(functionName, true) + ", 'width=" + width + ",height=" + height
				+ ",resizable=yes,scrollbars=yes');\n\t" + openerName + ".focus();\n}\n", true);
		}

		/// <summary>Registers the script function callName that opens the dialog (with the arguments, a script list) unless it is open.</summary>
		public static void RegisterPopUpScriptCall(string callName, string functionName, string openerName, ClientScriptHelper clientScript, string arguments)
		{
			clientScript.RegisterStartupScript(callName, "function " + callName + "()\n{\n\tif (" + openerName + " == null || " + openerName + ".closed) "
				+ functionName + "(" + arguments + ");\n}\n", true);
		}

		/// <summary>The text shortened for a caption.</summary>
		public static string GetShortText(string text)
		{
			return JalvoVan.Std.Web.Utilities.GetShortText(text, 40);
		}

		/// <summary>Whether the host application's add-on, if it verifies security, lets the user view the object.</summary>
		public static bool IsUserAuthorizedToViewObject(ISmObject smObject, IAddOnManager addOnManager)
		{
			IAddOnManagerInternal manager = addOnManager as IAddOnManagerInternal;
			IAddOnSecurityVerifierInternal verifier = manager == null ? null : manager.GetHostApplicationAddOn() as IAddOnSecurityVerifierInternal;
			return verifier == null || verifier.IsUserAuthorized(smObject, ViewOperationId);
		}

		private const string TreeDataStateKey = "JalvoVan.Std.Applications.WebEditor.TreeData.";

		/// <summary>
		/// The CAD tree of the state package (ticket) id, kept for the user's session; a tree the host application
		/// posts (its XML as the request's body) is kept under the id first. Null when there is none.
		/// </summary>
		public static TreeData LoadTreeDataFromState(string packageId)
		{
			HttpRequest request = HttpContext.Current.Request;
			if (request.HttpMethod == "POST" && request.Form.Count == 0 && request.ContentLength > 0)
			{
				TreeData posted = new TreeData();
				request.InputStream.Position = 0;
				posted.FromString(new StreamReader(request.InputStream).ReadToEnd());
				SaveTreeDataState(packageId, posted);
			}
			return ObjectStorage.Retrieve(TreeDataStateKey + packageId) as TreeData;
		}

		public static void SaveTreeDataState(string packageId, TreeData treeData)
		{
			ObjectStorage.Store(TreeDataStateKey + packageId, treeData);
		}

		/// <summary>The id the add-ons' security verifiers get for viewing an object.</summary>
		public const short ViewOperationId = 0;
	}
}
