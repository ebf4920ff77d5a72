using System;
using System.IO;
using System.Web;
using JalvoVan.Std.Foundation;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmartFlow;

namespace JalvoVan.Std.Web.UI.WebControls
{
	/// <summary>Helpers of the PLM object controls.</summary>
	public class Utilities
	{
		/// <summary>
		/// The URL a page shows a PLM icon at: an icon file under the web application's folder by
		/// its URL there, any other value (a URL) unchanged; null gives an empty string.
		/// </summary>
		public static string RetrieveImage(string image)
		{
			if (String.IsNullOrEmpty(image))
			{
				return String.Empty;
			}
			HttpContext context = HttpContext.Current;
			if (context != null && Path.IsPathRooted(image) && File.Exists(image)
				&& Path.GetFullPath(image).StartsWith(context.Request.PhysicalApplicationPath))
			{
				return Utility.PhysicalPathToUrl(image, context.Request.PhysicalApplicationPath, context.Request.ApplicationPath);
			}
			return image;
		}
	
		/// <summary>
		/// Whether the executor (a user object) can perform the task now: an operation task (not a
		/// sub process) on the leading object, at a workflow node the executor is a user of.
		/// </summary>
		public static bool TaskCanBePerformed(ISmTask task, object leadingObject, ISmObject executor)
		{
			ISmObject smObject = leadingObject as ISmObject;
			if (task.TaskType != TaskTypesEnum.TT_OPERATION || smObject == null || executor == null)
			{
				return false;
			}
			ISmRawTask rawTask = (ISmRawTask)task;
			return rawTask.ClassID == smObject.ClassId && rawTask.ObjectID == smObject.ObjectId
				&& SessionUtility.GetFlowStore().OpenNode(rawTask.NodeID).Users.IndexOf(executor.ObjectId) > -1;
		}

		/// <summary>The super class of the workflow processes (table TDM_SF_PROCESS).</summary>
		public static short GetProcessSuperClassId()
		{
			return SessionUtility.SmSession.MetaInfo.get_SmClassByTableName("TDM_SF_PROCESS").SuperClassId;
		}
	}
}
