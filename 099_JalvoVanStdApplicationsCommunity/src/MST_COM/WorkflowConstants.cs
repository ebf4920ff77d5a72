/*
 * Exposes fixed taskbox and priority codes as Int16 instance properties, so callers need an
 * instance to read them.
 */
using System;



namespace JalvoVan.Std.Applications.CommunityWorkspace.MST_COM
{
	public class WorkflowConstants
	{
		public enum wttWorkflowTaskboxType : int
		{
			wttInbox = 1,
			wttSent = 2,
			wttCompleted = 3,
			wttDeleted = 4,
		}
		/// <summary>
		/// Each taskbox property casts its enum member to short, so Inbox yields 1 and Deleted
		/// yields 4.
		/// </summary>
		public Int16 InboxList
		{
			get{return (short)wttWorkflowTaskboxType.wttInbox;}
		}
		public Int16 CompletedBoxList
		{
			get{return (short)wttWorkflowTaskboxType.wttCompleted;}
		}
		public Int16 SentBoxList
		{
			get{return (short)wttWorkflowTaskboxType.wttSent;}
		}
		public Int16 DeletedBoxList
		{
			get{return (short)wttWorkflowTaskboxType.wttDeleted;}
		}
		/// <summary>
		/// Priority codes are literals that rise from 1 (low) to 3 (high) and are separate from the
		/// taskbox enum.
		/// </summary>
		public Int16 LowPriority
		{
			get{return 1;}
		}
		public Int16 NormalPriority
		{
			get{return 2;}
		}
		public Int16 HighPriority
		{
			get{return 3;}
		}
	}
}
