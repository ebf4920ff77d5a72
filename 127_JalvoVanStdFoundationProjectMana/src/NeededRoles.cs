/*
 * Holds the needed roles of one main object as NeededRole items. Roles are wrapped, set up with
 * the tasks manager and tied to the collection's main object when added, and can be searched by
 * role id or copied onto another WBSObject.
 */
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;


namespace JalvoVan.Std.Foundation.ProjectManagement
{
	internal class NeededRoles : LinkedObjects, IRoles, ISmObjectsForGUI
	{

		#region Construction and destruction
		public NeededRoles()
		{
		}

		#endregion
		public IRole this[int index] 
		{
			get 
			{
				return (IRole) this.fLinkedObjects[index];
			}
		}

		public int Add(ISmObject roleObject) 
		{
			return Add(roleObject, null);
		}

		public int Add(IRole role) 
		{
			// The cast throws for IRole implementations other than NeededRole, and a main object
			// set on the collection replaces the role's own.
			NeededRole neededRole = (NeededRole) role;

			neededRole.Setup(this.tasksManager);

			if (mainObject != null)
				neededRole.mainObject = mainObject;

			return this.fLinkedObjects.Add(role);
		}

		internal override int Add(ISmObject roleObject, ISmObject linkObject)
		{
			NeededRole neededRole = new NeededRole(this.mainObject, roleObject, linkObject);
			
			// Add(IRole) runs Setup again and reassigns the main object, here the same one already
			// passed to the constructor.
			neededRole.Setup(this.tasksManager);
			
			return this.Add(neededRole);
		}

		internal void Retrieve(ISmClass roleClass)
		{
			base.Retrieve(roleClass,
				this.LinkClassName(),
				false,
				(ISmBehavior) null);
		}

		internal void Retrieve(ISmClass roleClass, ISmMultiCompositeObjects AllTasksNeededRoles)
		{
			this.Retrieve(roleClass,
						  this.LinkClassName(),
						  false,
						  AllTasksNeededRoles);
		}


		public int IndexOf(int roleId)
		{
			int roleIndex = -1;

			// Linear scan that stops at the first match, so with duplicate role ids the lowest
			// index wins; -1 means no match.
			for (int i = 0; i < this.Count && roleIndex < 0; i++)
			{
				if (this[i].Role.Id == roleId)
				{
					roleIndex = i;
				}
			}

			return roleIndex;
		}

		private string LinkClassName()
		{
			return SpecialRoleFunction.LinkClassNameForNeededRoles(this.mainObject);
		}

		internal void LinkToOtherMainObject(WBSObject otherMainObject)
		{
			int length = this.Count;

			for(int i = 0; i < length; i++)
			{
				IRole aRole = this[i];
				// Each role's link record is handed over so its link attributes carry over with
				// the role to the other main object.
				ISmRecord linkAttributes =  ((NeededRole) aRole).intLinkObject.Data;
				otherMainObject.AddNeededRole(aRole.Role, linkAttributes);
			}
		}
   }
}
