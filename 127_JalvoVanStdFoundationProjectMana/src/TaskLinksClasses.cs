/*
 * Caches the class ids of the task class and of the task hierarchy, task dependency and
 * project-task link classes, looked up once from a session's metadata in Setup.
 */
using JalvoVan.Std.Interop.JalvoVan.SmApplic;


namespace JalvoVan.Std.Foundation.ProjectManagement
{
	internal class TaskLinksClasses
	{
		/// <summary>
		/// Each id holds -32767 until Setup runs, so Setup must be called before the getters return
		/// real ids.
		/// </summary>
		private short fTaskHierClassId = -32767;
		private short fTaskDpndncyClassId = -32767;
		private short fProjectTaskClassId = -32767;
		private short fTaskClassId = -32767;

		public void Setup(ISmSession session)
		{
			ISmMetaInfo metaInfo = session.MetaInfo;
			ISmClass taskClass = metaInfo.GetInternalSmClass("TDM_PT_TASK");

			this.fTaskClassId = taskClass.ClassId;
			
			this.fProjectTaskClassId = metaInfo.GetInternalSmClass("TDM_PT_PROJ_TASK_LNK").ClassId;
			this.fTaskDpndncyClassId = metaInfo.GetInternalSmClass("TDM_PT_TASK_DPNDNCY_LNK").ClassId;
			// The hierarchy link class is not looked up by name but taken from the task class's
			// default hierarchical class.
			this.fTaskHierClassId = ((ISmClass) taskClass).DefaultHierachicalClassId;
		}

		public short TaskHierClassId
		{
			get{return this.fTaskHierClassId;}
		}

		public short TaskDpndncyClassId
		{
			get{return this.fTaskDpndncyClassId;}
		}

		public short ProjectTaskClassId
		{
			get{return this.fProjectTaskClassId;}
		}

		public short TaskClassId
		{
			get{return this.fTaskClassId;}
		}
	}
}
