using System;



namespace JalvoVan.Std.Applications.CommunityWorkspace.MST_COM
{
	public class WorkflowConstants
	{
		/// <summary>
		/// Box codes run 1 to 4 with no zero member, so default(wttWorkflowTaskboxType) names no
		/// box.
		/// </summary>
		public enum wttWorkflowTaskboxType : int
		{
			wttInbox = 1,
			wttSent = 2,
			wttCompleted = 3,
			wttDeleted = 4,
		}
		/// <summary>
		/// Instance property, so callers need a WorkflowConstants object; it returns the same code
		/// as wttInbox, and the two must be changed together.
		/// </summary>
		public Int16 InboxList
		{
			get{System.Int16 returnValue = 1; return returnValue;}
		}
		public Int16 CompletedBoxList
		{
			get{System.Int16 returnValue = 3; return returnValue;}
		}
		public Int16 SentBoxList
		{
			get{System.Int16 returnValue = 2; return returnValue;}
		}
		public Int16 DeletedBoxList
		{
			get{System.Int16 returnValue = 4; return returnValue;}
		}
		/// <summary>
		/// Priorities rise with the number: 1 low, 2 normal, 3 high.
		/// </summary>
		public Int16 LowPriority
		{
			get{System.Int16 returnValue = 1;return returnValue;}
		}
		public Int16 NormalPriority
		{
			get{System.Int16 returnValue = 2;return returnValue;}
		}
		public Int16 HighPriority
		{
			get{System.Int16 returnValue = 3;return returnValue;}
		}
	}
}
