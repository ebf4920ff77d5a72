/*
 * Picks the link class name for needed roles from the main object's class: the task role link when
 * its superclass is TDM_PT_TASK, the project role link otherwise.
 */
using JalvoVan.Std.Interop.JalvoVan.SmApplic;


using JalvoVan.Std.ErrorHandling;

namespace JalvoVan.Std.Foundation.ProjectManagement
{
	internal class SpecialRoleFunction
	{
		private SpecialRoleFunction()
		{
			
		}

		internal static string LinkClassNameForNeededRoles(ISmObject mainObject)
		{
			string classExternalName = "";

			if (mainObject == null)
			{
				// A null main object is fatal, since its class decides the result.
				throw new SmException(TasksManager.ErrorCodeToString((int) ErrorCode.ObjectManagerNotValid),ErrorSeverity.Fatal);
			}

			ISmClass Class = mainObject.SmClass;
			
			// Only the superclass id is compared, so an object whose own class is TDM_PT_TASK
			// falls into the project branch.
			if (Class.SuperClassId == mainObject.ObjectStore.Session.MetaInfo.GetInternalSmClass("TDM_PT_TASK").ClassId)
			{
				classExternalName =	"TDM_PT_TASK_ROLE_LNK";
			}
			else
			{
				classExternalName = "TDM_PT_PROJ_ROLE_LNK";
			}
			
			return classExternalName;
		}
	}
}
