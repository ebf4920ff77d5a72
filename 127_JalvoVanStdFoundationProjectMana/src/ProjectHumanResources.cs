using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using System.Collections;

namespace JalvoVan.Std.Foundation.ProjectManagement {
	/// <summary>
	/// Abstraction for the HumanResources list of this project. We keep the users and the roles assigned
	/// to them.
	/// </summary>
	internal class ProjectHumanResources : IProjectHumanResources, IExecutors, ISmObjectsForGUI{
		private ProjectsManager projectsManager;
		private ArrayList usersList;
		private Project project;

		internal ProjectHumanResources(ProjectsManager projectsManager, Project project){
			this.projectsManager = projectsManager;
			this.project = project;
			usersList = new ArrayList();
		}

		/// <summary>
		/// Appends without clearing, so calling Retrieve twice lists every user twice.
		/// </summary>
		internal void Retrieve(){
			ISmAuthorizationContext authCont = projectsManager.Session.SmSecurity.AuthorizationContextFromSmObject(project.SmObject);
			ISmUsers users = authCont.GetAllUsers();
			for(int i=0;i<users.Count;i++){
				ISmUser user = users[i];
				// Each user is stored with the roles held in this project's authorization context,
				// not with all of that user's roles.
				ISmRoles roles = authCont.GetRolesAssigmentsForUser(user.Id);
				ProjectHumanResource projectHumanResource = new ProjectHumanResource(projectsManager,user,roles);
				usersList.Add(projectHumanResource);
			}
		}

		/*
		 * The existing users/role pairs referencing the object we just cloned must be linked now
		 * to the new cloned object.
		 */
		internal void LinkToOtherMainObject(Project destinationProject){
			ISmSession session = projectsManager.Session;
			//the user in session, and the project manager role should not be assigned because
			//they were already assigned when the main object was created...
			int sessionUserId = session.UserMetaInfo.UserId;
			// The session user with the project manager role is skipped, since creating the
			// destination project already assigned that pair; the same user keeps every other
			// role.
			int projectManagerRoleId =  projectsManager.TasksManager.ProjectRoles.ProjectManager;
			//notice that assignment is done using the non-official assignment security manager!!
			ISmRawSecurity rawSecurity = session.SmSecurity as ISmRawSecurity;
			// Every user/role pair is assigned separately, so a user with three roles makes three
			// assignment calls. No pair is checked against the destination's existing assignments.
			for(int i=0;i<usersList.Count;i++){
				IProjectHumanResource humanResource =  usersList[i] as IProjectHumanResource;
				ISmRoles roles = humanResource.Roles;
				for(int j=0;j<roles.Count;j++){
					int userId = humanResource.User.Id;
					int roleId = roles[j].Id;
					// A pair is skipped only when both the user and the role match; anyone else
					// holding the project manager role is still copied.
					if (userId != sessionUserId || roleId != projectManagerRoleId){
						rawSecurity.AssignUserRoleInContext(userId,roleId,destinationProject.ClassId,destinationProject.ObjectId);
					}
				}

			}
		}

		#region IProjectHumanResources Members

		public int Count {
			get { return usersList.Count; }
		}
		public int IndexOf(ISmUser user){
			int retVal = -1;
			// Linear search that stops at the first match; returns -1 when the user is not in the
			// list.
			for(int i=0;i<Count && retVal<0;i++){
				if (this[i].User.Id==user.Id){
					retVal=i;
				}
			}
			return retVal;
		}
		public IProjectHumanResource this[int index] {
			get { return usersList[index] as IProjectHumanResource;}
		}

		#endregion

		#region IExecutors Members

		/// <summary>
		/// Builds a new collection on every read, so callers should keep the result rather than
		/// read the property again in a loop.
		/// </summary>
		public ISmObjects Executors {
			get {
				ISmObjects objects = projectsManager.Session.ObjectStore.NewObjects();
				for(int i=0;i<Count;i++){
					objects.Add((usersList[i] as ProjectHumanResource).UserObject);
				}
				return objects;
			}
		}

		#endregion

		#region ISmObjectsForGUI Members

		public ISmMultiCompositeObjects GetLinkedObjectsForGUI() {
			ISmObjectStore store = projectsManager.Session.ObjectStore;
			ISmMultiCompositeObjects multiCompo = store.NewMultiCompositeObjects();
			// Every entry is listed under the internal USERS class id.
			string classIdStr = projectsManager.Session.MetaInfo.GetInternalSmClass("USERS").ClassId.ToString();
			for(int i=0;i<Count;i++){
				multiCompo.AddCompositeObject(classIdStr,(usersList[i]as ISmObjectForGUI).LinkedObjectForGUI);
			}
			return multiCompo;
		}

		public ISmMultiObjects GetObjectsForGUI() {
			ISmMultiObjects multiObjects = projectsManager.Session.ObjectStore.NewMultiObjects();
			// Executors is read twice here, so two collections are built.
			multiObjects.Add(Executors.ClassId.ToString(),Executors);
			return multiObjects;
		}

		#endregion
	}
}
