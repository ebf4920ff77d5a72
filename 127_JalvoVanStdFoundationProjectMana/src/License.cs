/*
 * Keeps the set of licensed users as "user" elements, each holding an "id" child, inside the
 * "authorizedUsers" value of the "jalvovan.std.programManagement.config" section, read through a
 * configuration object built from the session. License checks walk those children and compare each
 * parsed id with the requested one. Only admins can add or remove entries: they edit the XML node
 * in place, write it back at Admin override level, and then save.
 */
using System;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.SystemConfiguration.Service.Client;
using System.Xml;
using JalvoVan.Std.ErrorHandling;

namespace JalvoVan.Std.Foundation.ProjectManagement
{
	/// <summary>
	/// An internal project managment license class.
	/// </summary>
	internal class License : IRawLicense
	{
		/// <summary>
		/// Supplies the current user id, the admin flag, and the identifiers used to build the
		/// configuration object.
		/// </summary>
		private ISmSession session;
		private IConfiguration configObj;

		internal License(ISmSession session)
		{
			this.session = session;

			//Create config object
			IConfigurationHelper helper = new ConfigurationHelper();

			configObj = helper.Create(session.USID, "", session.ApplicationName, "jalvovan://" + session.Database.Identifier, "");
		}

		/// <summary>
		/// <see cref="IRawLicense.CurrentUserHasLicense"/>
		/// </summary>
		public bool CurrentUserHasLicense()
		{
			int userId = session.UserMetaInfo.UserId;
			return UserHasLicense(userId);
		}

		/// <summary>
		/// <see cref="IRawLicense.UserHasLicense"/>
		/// </summary>
		public bool UserHasLicense(int userId)
		{
			bool hasLicense = false;

			// Only children named "user" count as entries; any other child node is skipped.
			XmlNode authorizedUsersList = (XmlNode)configObj["jalvovan.std.programManagement.config", "authorizedUsers"];

			int childCount = authorizedUsersList.ChildNodes.Count;
			// The loop stops at the first match; for children [user 5, user 7] and userId 5, only
			// the first child is read.
			for (int i = 0; i < childCount && !hasLicense; ++i)
			{
				XmlNode userNode = authorizedUsersList.ChildNodes[i];
				if (userNode.Name.Equals("user"))
				{										
					string id = userNode["id"].InnerText;
					// A non-numeric id makes Convert.ToInt32 throw, and a "user" without an "id"
					// child fails on the InnerText access.
					int number = Convert.ToInt32(id);
					hasLicense = (userId == number);
				}
			}

			return hasLicense;
		}

		private void SaveChanges(XmlNode authorizedUsersList)
		{
			//Set new value
			SystemConfiguration.Service.Client.IRawConfiguration raw = configObj as SystemConfiguration.Service.Client.IRawConfiguration;
			// Replaces the whole list at Admin level; the following SaveChanges call persists it.
			raw.SetDataByLevel("jalvovan.std.programManagement.config", 
				"authorizedUsers", 
				SystemConfiguration.Service.ConfigurationOverrideLevel.Admin, 
				authorizedUsersList);

			//Save changes
			configObj.SaveChanges();
		}

		/// <summary>
		/// Adds a license to the given user.
		/// </summary>
		/// <param name="userId">User's id</param>
		/// <see cref="IRawLicense.AddLicenseForUser"/>
		public void AddLicenseForUser(int userId)
		{
			if (!session.UserMetaInfo.UserAdmin)
				throw new SmException(TasksManager.ErrorCodeToString(ProjectManagementMessageCodes.errProjectManagmentOnlyAdminAllowed));

			// Adding a user who is already listed does nothing, so this method never creates
			// duplicate entries.
			if (!UserHasLicense(userId))
			{
				XmlNode authorizedUsersList = (XmlNode)configObj["jalvovan.std.programManagement.config", "authorizedUsers"];

				//Add new item
				XmlNode newUserNode = authorizedUsersList.OwnerDocument.CreateNode(XmlNodeType.Element, "user", @"http://www.jalvovan.com/dev/ns/config/programManagement/1.0");
				authorizedUsersList.AppendChild(newUserNode);
				
				XmlNode newIdNode = authorizedUsersList.OwnerDocument.CreateNode(XmlNodeType.Element, "id", @"http://www.jalvovan.com/dev/ns/config/programManagement/1.0");
				newUserNode.AppendChild(newIdNode);

				// Stores the decimal form that UserHasLicense parses back.
				XmlText userIdText = authorizedUsersList.OwnerDocument.CreateTextNode(userId.ToString());
				newIdNode.AppendChild(userIdText);

				//Save changes
				SaveChanges(authorizedUsersList);
			}
		}

		/// <summary>
		/// Removes a license for a user.
		/// </summary>
		/// <param name="userId">User's id</param>
		/// <see cref="IRawLicense.RemoveLicenseFromUser"/>
		public void RemoveLicenseFromUser(int userId)
		{
			if (!session.UserMetaInfo.UserAdmin)
				throw new SmException(TasksManager.ErrorCodeToString(ProjectManagementMessageCodes.errProjectManagmentOnlyAdminAllowed));

			bool hasLicense = false;

			XmlNode authorizedUsersList = (XmlNode)configObj["jalvovan.std.programManagement.config", "authorizedUsers"];

			int childCount = authorizedUsersList.ChildNodes.Count;
			// childCount is fixed before the loop, but the loop ends right after a removal, so the
			// index never runs past the shrunken list.
			for (int i = 0; i < childCount && !hasLicense; ++i)
			{
				XmlNode userNode = authorizedUsersList.ChildNodes[i];
				if (userNode.Name.Equals("user"))
				{						
					string id = userNode["id"].InnerText;
					int number = Convert.ToInt32(id);
					if (userId == number)
					{
						//Remove item
						authorizedUsersList.RemoveChild(userNode);
						// Saves only when a match was removed; an unknown userId changes nothing
						// and raises no error.
						SaveChanges(authorizedUsersList);

						hasLicense = true;
					}
				}
			}						
		}
	}
}
