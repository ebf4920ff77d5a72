/*
 * Represents one role needed by a task or project as a cloned role object plus a link object whose
 * class depends on the main object and which carries a TDM_QUANTITY value.
 */
namespace JalvoVan.Std.Foundation.ProjectManagement
{
	using JalvoVan.Std.Interop.JalvoVan.SmRecList;
	using JalvoVan.Std.Interop.JalvoVan.SmApplic;
	using JalvoVan.Std.ErrorHandling;

	internal class NeededRole : LinkedObject, IRole, ISmObjectForGUI
	{	
		#region Construction and destruction
		/// <summary>
		/// The main object is stored first because LinkClassId derives the link class from it and
		/// throws when it is null. A given link object must be of that class and is cloned; without
		/// one, a new link object is created only when a main object is known. A null role leaves
		/// both objects null.
		/// </summary>
		private void CreateRole(ISmObject mainObject, ISmObject roleObject, ISmObject linkObject)
		{
			if (mainObject != null)
			{
				this.mainObject = mainObject;
			}	

			if(roleObject != null)
			{
				this.basicObject = roleObject.Clone();

				if(linkObject!= null)
				{
					if(linkObject.ClassId != this.LinkClassId())
					{
						throw new SmException(TasksManager.ErrorCodeToString((int)ErrorCode.ObjectIsNotOfExpectedClass),
							new string[] { linkObject.SmClass.ExternalName }, ErrorSeverity.Fatal);
					}

					this.intLinkObject = linkObject.Clone();
				}
				else 
				{
					if (mainObject != null)
						this.intLinkObject = roleObject.ObjectStore.NewObject(this.LinkClassId());
				}
			}
			else
			{
				this.basicObject = null;
				this.intLinkObject = null;
			}
		}

		public NeededRole() 
		{
			CreateRole(null,null,null);
		}

		internal NeededRole(ISmObject mainObject, ISmObject roleObject, ISmObject linkObject)
		{
			CreateRole(mainObject, roleObject, linkObject);
		}

		internal NeededRole(ISmObject mainObject, ISmObject roleObject)
		{
			CreateRole(mainObject, roleObject, null);
		}

		#endregion

		protected override short LinkClassId()
		{
			ISmMetaInfo metaInfo = this.session.MetaInfo;
			ISmClass linkClass = metaInfo.GetInternalSmClass(SpecialRoleFunction.LinkClassNameForNeededRoles(this.mainObject));
			return linkClass.ClassId;
		}

		public virtual double Quantity
		{
			get
			{
				// Without a link object the getter returns a fixed negative constant and the
				// setter does nothing.
				if(this.intLinkObject != null)
					return (double) this.intLinkObject["TDM_QUANTITY"];
				else
					return -1.23456e+32;
			}
			set
			{
				if(this.intLinkObject != null)
				{
					// Recording the name first lets SetDefaultValues see that the quantity was
					// assigned and leave it alone.
					this.informationForUpdate.SaveUpdatedAttributeName("TDM_QUANTITY");
					this.intLinkObject["TDM_QUANTITY"] = value;
				}
			}
		}

		public ISmRole Role
		{
			get
			{
				return this.tasksManager.GetRoleById(this.basicObject.ObjectId);
			}
		}

		protected override void SetDefaultValues(ISmRecord linkAttributes) 
		{
			ISmMetaInfo metaInfo = this.session.MetaInfo;

			// Quantity becomes 1 only when the incoming link record has no TDM_QUANTITY column and
			// no quantity was assigned earlier; otherwise the given or assigned value stays.
			if ((!linkAttributes.Headers.HeaderExists("TDM_QUANTITY")) && (!this.informationForUpdate.IsAttributeUpdated("TDM_QUANTITY")))
			{
					this.Quantity = 1;
			}

			base.SetDefaultValues(linkAttributes);
		}
	}
}
