/*
 * Utility functions for the markup pages: they log errors, take the user id and document UUID out
 * of the userAuthentication header, and turn a document id into a stored object. They also build
 * the local folders and URLs where markup files live. The folders nest as root, then the session's
 * USID, then the viewer instance, each created on demand. PhysicalPathToUrl then maps a file under
 * that root to a URL below the viewer's temporary URL.
 */
using System;
using System.IO;
using JalvoVan.Std.Foundation.Logger;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.SystemConfiguration.Service.Client;
using JalvoVan.Std.Web.Viewers.Markup.Definitions;

namespace JalvoVan.Std.Web.Viewers.Markup.Helpers
{
	/// <summary>
	/// Helpers of the markup server pages. The userAuthentication header is
	/// "usid,viewerInstanceId[,documentUuid]"; a document id is "classId:objectId".
	/// </summary>
	public class HelperFunctions
	{
		public static void LogError(string message)
		{
			Logger.Log(LogTypes.Error, message);
		}

		public static void LogErrorWithStack(string message, string stack)
		{
			Logger.Log(LogTypes.Error, message + Environment.NewLine + stack);
		}

		private static string Part(string userAuthentication, int index)
		{
			// Parts are trimmed, and a missing part gives null: "u1, v7" yields "u1" for index 0
			// and null for index 2. userAuthentication must not be null.
			string[] parts = userAuthentication.Split(',');
			return parts.Length > index ? parts[index].Trim() : null;
		}

		public static string UserIdFromAuthentication(string userAuthentication)
		{
			return Part(userAuthentication, 0);
		}

		public static string UUIDFromAuthentication(string userAuthentication)
		{
			return Part(userAuthentication, 2);
		}

		/// <summary>A user is known by a non-empty user id (its USID).</summary>
		public static bool AuthenticateUser(string userId)
		{
			return userId != null && userId.Length > 0;
		}

		public static ISmObject SmObjectFromDocumentId(ISmSession smSession, string documentId)
		{
			if (documentId == null)
				return null;
			string[] ids = documentId.Split(':');
			short classId;
			int objectId;
			// Anything but exactly two numeric parts gives null. "12:345" reads class 12 and
			// object 345, while "12", "12:x" and "40000:1" (beyond the short range) do not.
			if (ids.Length != 2 || !short.TryParse(ids[0], out classId) || !int.TryParse(ids[1], out objectId))
				return null;
			return smSession.ObjectStore.RetrieveObject(classId, objectId);
		}

		public static string GetMarkupFileNameForObject(ISmObject smObject, string type)
		{
			// Class 12, object 345 and type "xml" give "12_345.xml".
			return smObject.ClassId + "_" + smObject.ObjectId + "." + type;
		}

		private static string Setting(string key)
		{
			return Configuration.Create()[MarkupConstants.ConfigurationSetUri, key] as string;
		}

		/// <summary>The viewer's temporary folder (TemporaryDSViewerPath), the files' document root.</summary>
		public static string GetLocalFileStorageRoot()
		{
			string root = Setting(MarkupConstants.TemporaryDSViewerPathKey);
			if (root == null || root.Length == 0)
				root = Path.Combine(Path.GetTempPath(), "DSViewer");
			// CreateDirectory does nothing when the folder already exists, so each call can run it
			// again.
			Directory.CreateDirectory(root);
			return root;
		}

		public static string GetLocalFileStorageLocation(ISmSession smSession)
		{
			string location = Path.Combine(GetLocalFileStorageRoot(), smSession.USID);
			Directory.CreateDirectory(location);
			return location;
		}

		public static string GetLocalFileStorageLocationForMarkups(ISmSession smSession, string viewerInstanceId)
		{
			string location = Path.Combine(GetLocalFileStorageLocation(smSession), viewerInstanceId);
			Directory.CreateDirectory(location);
			return location;
		}

		public static string CreateUUID()
		{
			return Guid.NewGuid().ToString();
		}

		/// <summary>The URL of the viewer's temporary folder (TemporaryDSViewerURL), else that folder on the requested server.</summary>
		public static string GetViewerTempURL(string requestUrl)
		{
			string url = Setting(MarkupConstants.TemporaryDSViewerURL);
			if (url != null && url.Length > 0)
				return url;
			Uri request = new Uri(requestUrl);
			return request.GetLeftPart(UriPartial.Authority) + "/DSViewer/";
		}

		/// <summary>The URL of a file under docRoot, below the URL httpRelativePath.</summary>
		public static string PhysicalPathToUrl(string physicalFileName, string docRoot, string httpRelativePath)
		{
			// physicalFileName must lie below docRoot. With docRoot "/tmp/DSViewer/" and file
			// "/tmp/DSViewer/u1/a.xml", the relative part is "u1/a.xml", and the URL becomes
			// httpRelativePath plus "/u1/a.xml".
			string relative = Path.GetFullPath(physicalFileName).Substring(Path.GetFullPath(docRoot).TrimEnd(Path.DirectorySeparatorChar).Length + 1);
			return httpRelativePath.TrimEnd('/') + "/" + relative.Replace('\\', '/');
		}

		public static string FixURLForViewerFiles(string url)
		{
			// Escapes characters such as spaces (to %20) but keeps URI delimiters such as "/" and
			// ":".
			return Uri.EscapeUriString(url);
		}
	}
}
