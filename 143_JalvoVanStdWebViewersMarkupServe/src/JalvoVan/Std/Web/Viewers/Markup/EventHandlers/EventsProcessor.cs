/*
 * Carries out the markup operations behind the request pages for one session and viewer instance.
 * OnSave parks each markup body as a file in a per-user temp folder. OnDeclare later folds this
 * viewer's parked files into the object's XML markup document, deletes them and puts the document
 * back to the vault; OnLoad returns one stored file body and OnQuery the portal ids of all users.
 * OnDeclare, OnLoad and OnQuery share one pattern: authenticate the user, find the object, refresh
 * a local copy of its markup file from the vault when it is missing or changed there, then read
 * it. Failures are logged and reported as code strings rather than thrown.
 */
using System;
using System.Text;
using System.Xml;
using System.IO;
using System.Runtime.InteropServices;
using System.Diagnostics;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmUtil;
using JalvoVan.Std.Web.Viewers.Markup.Helpers;
using JalvoVan.Std.Web.Viewers.Markup.Definitions;

namespace JalvoVan.Std.Web.Viewers.Markup.EventHandlers
{
	public class EventsProcessor : IDisposable
	{
		/// <summary>
		/// The second part of the authentication header. It prefixes parked file names and selects
		/// the local markup storage location.
		/// </summary>
		private string viewerInstanceId;
		private ISmSession smSession;
		private ISmSessionUtil smSessionUtil;

		public EventsProcessor(ISmSession smSession, string viewerInstanceId)
		{
			this.smSession = smSession;
			this.viewerInstanceId = viewerInstanceId;
			// A direct cast is used, so a service of another type throws here and construction
			// fails.
			this.smSessionUtil = (ISmSessionUtil) smSession.GetService("SmUtil.SmSessionUtil");
		}

		/// <summary>
		/// Returns the success code followed by the new guid that names the file. No further call
		/// is needed to register the file, because OnDeclare gathers every file of this viewer
		/// instance and type.
		/// </summary>
		public string OnSave(string userAuthentication, string type, string body)
		{
			string retVal;
			try
			{
				string tempRoot = Path.GetTempPath();
				string tempPath = tempRoot + HelperFunctions.UserIdFromAuthentication(userAuthentication) + Path.DirectorySeparatorChar;
				// Both checks keep the user id and the type from moving the file outside the temp
				// folder. With temp root C:\Temp\ and user id ..\x, tempPath resolves to C:\x,
				// whose parent C:\ is not C:\Temp, so the call returns the error code.
				if (!IsDirectChild(tempPath, tempRoot))
				{
					return MarkupConstants.ERROR_CODE;
				}
				string guid = HelperFunctions.CreateUUID();
				// The pattern viewerInstanceId_guid.type is what OnDeclare searches for and later
				// splits to recover the guid.
				string filePath = tempPath + viewerInstanceId + "_" + guid + "." + type;
				if (!IsDirectChild(filePath, tempPath))
				{
					return MarkupConstants.ERROR_CODE;
				}
				Directory.CreateDirectory(tempPath);
				StreamWriter sw = new StreamWriter(filePath);
				sw.Write(body);
				sw.Close();
				retVal = MarkupConstants.SUCCEED_CODE + guid;
			}
			catch (Exception e)
			{
				HelperFunctions.LogErrorWithStack(e.Message, e.StackTrace);
				retVal = MarkupConstants.ERROR_CODE;
			}
			return retVal;
		}

		public string OnDeclare(string userAuthentication, string portalId, string meta, string type)
		{
			try
			{
				if (!HelperFunctions.AuthenticateUser(HelperFunctions.UserIdFromAuthentication(userAuthentication)))
				{
					return MarkupConstants.ERROR_CODE;  
				}              
				ISmObject smObject = HelperFunctions.SmObjectFromDocumentId(this.smSession, meta);
				if (smObject == null)
				{
					return MarkupConstants.ERROR_CODE;
				}

				string fileName = HelperFunctions.GetMarkupFileNameForObject(smObject, type);
				string strLocalVaultLocation = HelperFunctions.GetLocalFileStorageLocationForMarkups(this.smSession, this.viewerInstanceId) + Path.DirectorySeparatorChar + fileName;
				FileInfo fileInfo = new FileInfo(strLocalVaultLocation);
				// The local copy is fetched again when it is missing or changed in the vault.
				// FileInfo is then rebuilt because a FileInfo keeps the existence state it first
				// read.
				if ((!fileInfo.Exists) || VaultUtils.ModifiedOnVolt(this.smSessionUtil, smObject, strLocalVaultLocation))
				{
					VaultUtils.BringFromVault(this.smSessionUtil, smObject, strLocalVaultLocation);
				}
				fileInfo = new FileInfo(strLocalVaultLocation);
				XmlDocument doc = new XmlDocument();
				// With no resolver, DTDs and external entities in the markup file are not fetched.
				doc.XmlResolver = null;
				if (fileInfo.Exists)
				{
					doc.Load(strLocalVaultLocation);
				}
				else
				{
					// An object with no markup file yet starts from an empty root element.
					doc.LoadXml("<MarkUp></MarkUp>");
				}

				// Each user owns one userMarkUp element keyed by its userID attribute; for an
				// existing element, only the portal id is replaced.
				XmlNode userMarkUp = doc.DocumentElement.SelectSingleNode("userMarkUp[@userID='" + HelperFunctions.UserIdFromAuthentication(userAuthentication) + "']");
				if (userMarkUp == null)
				{
					userMarkUp = doc.CreateElement(MarkupConstants.USER_MARKUP);
					XmlAttribute xmlAttr = doc.CreateAttribute(MarkupConstants.USER_ID);
					xmlAttr.Value = HelperFunctions.UserIdFromAuthentication(userAuthentication);
					userMarkUp.Attributes.Append(xmlAttr);
					xmlAttr = doc.CreateAttribute(MarkupConstants.PORTAL_ID);
					xmlAttr.Value = portalId;
					userMarkUp.Attributes.Append(xmlAttr);            
					doc.DocumentElement.AppendChild(userMarkUp);
				}
				else
				{
					userMarkUp.Attributes[MarkupConstants.PORTAL_ID].Value = portalId;
				}
				// Delete all existing file nodes
				XmlNodeList fileNodes = userMarkUp.SelectNodes(MarkupConstants.FILE);
				// Walking backwards removes nodes without shifting the indexes still to be
				// visited. The user's earlier files are replaced by exactly the files found below,
				// so when none are found the element is left empty.
				for (int i = fileNodes.Count - 1; i >= 0; i--)
				{
					userMarkUp.RemoveChild(fileNodes[i]);
				}
				string tempPath = Path.GetTempPath() + HelperFunctions.UserIdFromAuthentication(userAuthentication);
				if (!IsDirectChild(tempPath, Path.GetTempPath()))
				{
					return MarkupConstants.ERROR_CODE;
				}
				// If this user never saved, the folder does not exist and GetFiles throws, so the
				// error code is returned before the document is saved.
				string[] files = Directory.GetFiles(tempPath, viewerInstanceId + "*." + type);
				int count = 1;
				foreach (string file in files)
				{
					if (!IsDirectChild(file, tempPath))
					{
						continue;
					}
					XmlNode fileNode = doc.CreateElement(MarkupConstants.FILE);
					XmlAttribute xmlAttr = doc.CreateAttribute(MarkupConstants.ID);
					// Ids are 1-based in listing order and are renumbered on every declare.
					xmlAttr.Value = count.ToString();
					fileNode.Attributes.Append(xmlAttr);
					xmlAttr = doc.CreateAttribute(MarkupConstants.NAME);
					// viewerInstanceId_xmlGUID.Markup
					int start = file.LastIndexOf("_") + 1;
					int end = file.LastIndexOf(".");
					xmlAttr.Value = file.Substring(start, end - start);
					fileNode.Attributes.Append(xmlAttr);

					StreamReader sr = new StreamReader(file);
					string body = sr.ReadToEnd();
					sr.Close();
					fileNode.InnerText = body;
					// Each file is deleted once its body is in the document, so it is declared
					// only once. The document is saved locally and put to the vault after the
					// loop.
					File.Delete(file);
					userMarkUp.AppendChild(fileNode);
					
					count++;
				}
				doc.Save(strLocalVaultLocation);
				VaultUtils.PutToVault(this.smSessionUtil, smObject, strLocalVaultLocation);
				return MarkupConstants.SUCCEED_CODE;
			}
			catch (Exception e)
			{
				HelperFunctions.LogErrorWithStack(e.Message, e.StackTrace);
				return MarkupConstants.ERROR_CODE;
			}
		}

		/// <summary>
		/// Finds the object through the uuid carried in the authentication string rather than a
		/// request value. Returns the success code, the body of the file node selected by id and a
		/// newline; a missing markup file or node gives the error code.
		/// </summary>
		public string OnLoad(string userAuthentication, string type, string id)
		{
			try
			{
				if (!HelperFunctions.AuthenticateUser(HelperFunctions.UserIdFromAuthentication(userAuthentication)))
				{
					return MarkupConstants.ERROR_CODE;  
				}
				ISmObject smObject = HelperFunctions.SmObjectFromDocumentId(this.smSession, HelperFunctions.UUIDFromAuthentication(userAuthentication));
				if (smObject == null)
				{
					return MarkupConstants.ERROR_CODE;
				}

				string fileName = HelperFunctions.GetMarkupFileNameForObject(smObject, type);
				string strLocalVaultLocation = HelperFunctions.GetLocalFileStorageLocationForMarkups(this.smSession, this.viewerInstanceId) + Path.DirectorySeparatorChar + fileName;
				FileInfo fileInfo = new FileInfo(strLocalVaultLocation);
				if ((!fileInfo.Exists) || VaultUtils.ModifiedOnVolt(this.smSessionUtil, smObject, strLocalVaultLocation))
				{
					VaultUtils.BringFromVault(this.smSessionUtil, smObject, strLocalVaultLocation);
				}
				fileInfo = new FileInfo(strLocalVaultLocation);
				if (!fileInfo.Exists)
				{
					return MarkupConstants.ERROR_CODE;
				}

				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.Load(strLocalVaultLocation);
				string xpath = string.Format(MarkupConstants.FILE_QUERY, id);
				XmlNode fileNode = doc.DocumentElement.SelectSingleNode(xpath);
				if (fileNode == null)
				{
					return MarkupConstants.ERROR_CODE;
				}
				StringBuilder responseToClient = new StringBuilder();
				responseToClient.Append(MarkupConstants.SUCCEED_CODE);
				responseToClient.Append(fileNode.InnerText + "\n");
				return responseToClient.ToString();
			}
			catch (Exception e)
			{
				HelperFunctions.LogErrorWithStack(e.Message, e.StackTrace);
				return MarkupConstants.ERROR_CODE;
			}
		}

		/// <summary>
		/// Returns the success code followed by one portal id and a newline per userMarkUp element,
		/// in document order. With no markup file, the success code alone means no ids; an element
		/// lacking the portal id attribute makes Value throw, which turns the reply into the error
		/// code.
		/// </summary>
		public string OnQuery(string userAuthentication, string meta, string type)
		{
			try
			{
				if (!(HelperFunctions.AuthenticateUser(HelperFunctions.UserIdFromAuthentication(userAuthentication))))
				{
					return MarkupConstants.ERROR_CODE;  
				}              
				ISmObject smObject = HelperFunctions.SmObjectFromDocumentId(this.smSession, meta);
				if (smObject == null)
				{
					return MarkupConstants.ERROR_CODE;
				}

				string fileName = HelperFunctions.GetMarkupFileNameForObject(smObject, type);
				string strLocalVaultLocation = HelperFunctions.GetLocalFileStorageLocationForMarkups(this.smSession, this.viewerInstanceId) + Path.DirectorySeparatorChar + fileName;
				FileInfo fileInfo = new FileInfo(strLocalVaultLocation);
				if ((!fileInfo.Exists) || VaultUtils.ModifiedOnVolt(this.smSessionUtil, smObject, strLocalVaultLocation))
				{
					VaultUtils.BringFromVault(this.smSessionUtil, smObject, strLocalVaultLocation);
				}
				fileInfo = new FileInfo(strLocalVaultLocation);
				StringBuilder portalIdsList = new StringBuilder();
				portalIdsList.Append(MarkupConstants.SUCCEED_CODE);
				if (!fileInfo.Exists)
				{
					return portalIdsList.ToString();
				}

				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.Load(strLocalVaultLocation);
				XmlNodeList users = doc.DocumentElement.SelectNodes(MarkupConstants.USER_MARKUP);
				foreach (XmlNode user in users)
				{
					XmlAttribute portalId = user.Attributes[MarkupConstants.PORTAL_ID];
					portalIdsList.Append(portalId.Value + "\n");
				}
				return (portalIdsList.ToString());
			}
			catch (Exception e)
			{
				HelperFunctions.LogErrorWithStack(e.Message, e.StackTrace);
				return MarkupConstants.ERROR_CODE;
			}
		}

		/// <summary>
		/// Makes the object's view file available under the local file storage root and returns its
		/// URL. An authentication failure returns the error code, but a missing object or any
		/// thrown error returns an empty string.
		/// </summary>
		public string OnUuidToHttp(string userAuthentication, string uuid, string requestUrl)
		{
			try
			{
				if (!HelperFunctions.AuthenticateUser(HelperFunctions.UserIdFromAuthentication(userAuthentication)))
				{
					return MarkupConstants.ERROR_CODE;  
				}
				ISmObject smObject = HelperFunctions.SmObjectFromDocumentId(this.smSession, uuid);
				if (smObject == null)
				{
					return "";
				}
				string fileName = this.smSessionUtil.GetViewFileName(smObject);
				// In ENOVIA MatrixOne 10 the requested file may not check-out with an extension, mostly when it is a "non standard " file, just like i.e .GM is a Magic Drawing.
				// it is the same in other File based PLM systems.
				string viewExt = Path.GetExtension(fileName);
				StringBuilder strFileNameWithExt = new StringBuilder( (string)smObject.get_Value("FILE_NAME") );
				string fileNameExt = Path.GetExtension(strFileNameWithExt.ToString());
				// The view file's extension is appended when FILE_NAME ends differently. For
				// example, FILE_NAME bracket with view file x.pdf gives bracket.pdf, while
				// bracket.pdf stays as it is.
				if (viewExt != fileNameExt)
				{
					strFileNameWithExt.Append(viewExt);
				}
				string docRoot = HelperFunctions.GetLocalFileStorageRoot();
				string storageLocation = HelperFunctions.GetLocalFileStorageLocation(this.smSession);
				string physicalFileName = Path.Combine(storageLocation, strFileNameWithExt.ToString());
				FileInfo fileInfo = new FileInfo(physicalFileName);
				// Unlike the markup files, a file already here is reused without checking the
				// vault for changes.
				if (!fileInfo.Exists)
				{
					VaultUtils.BringFromVault(this.smSessionUtil, smObject, physicalFileName);
				}
				string httpRelativePath = HelperFunctions.GetViewerTempURL(requestUrl);
				httpRelativePath = HelperFunctions.PhysicalPathToUrl(physicalFileName, docRoot, httpRelativePath);
				return HelperFunctions.FixURLForViewerFiles(httpRelativePath);
			}
			catch (Exception e)
			{
				HelperFunctions.LogErrorWithStack(e.Message, e.StackTrace);
				return "";
			}
		}

		/// <summary>
		/// Deletes the session's whole storage folder with its contents. Errors are logged and not
		/// rethrown, so callers carry on regardless.
		/// </summary>
		public void OnDisconnectSession(string userAuthentication)
		{
			try
			{
				string storageLocation = HelperFunctions.GetLocalFileStorageLocation(this.smSession);
				// Cleanup markups
				Directory.Delete(storageLocation, true);
			}
			catch (Exception e)
			{
				HelperFunctions.LogErrorWithStack(e.Message, e.StackTrace);
			}
		}

		/// <summary>
		/// True only when the immediate parent of path is folder, compared after full-path
		/// resolution with trailing separators dropped and letter case ignored. A root path has no
		/// parent and gives false.
		/// </summary>
		private static bool IsDirectChild(string path, string folder)
		{
			char[] separators = new char[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
			string fullPath = Path.GetFullPath(path).TrimEnd(separators);
			string fullFolder = Path.GetFullPath(folder).TrimEnd(separators);
			string parent = Path.GetDirectoryName(fullPath);
			return parent != null && string.Equals(parent.TrimEnd(separators), fullFolder, StringComparison.OrdinalIgnoreCase);
		}

		#region IDisposable Members

		/// <summary>
		/// Holds no unmanaged resources; disposing only stops finalization.
		/// </summary>
		public void Dispose()
		{
			System.GC.SuppressFinalize(this);
		}

		#endregion
	}
}
