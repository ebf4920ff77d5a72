using System.Web.UI;
using JalvoVan.Std.Interop.JalvoVan.SmartFlow;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.VC.Data.Controls;
using JalvoVan.Std.VC.MetaInfo;
using JalvoVan.Std.VC.MetaInfo.Controls;

namespace JalvoVan.Std.VC.UI.Controls
{
	/// <summary>
	/// Base interface for control, which displays the flow data in a grid.
	/// </summary>
	public interface ITasksGrid : IDataBoundControl
	{
		/// <summary>
		/// Gets or sets ISmFlowProcess, which contains displayed data.
		/// </summary>
		ISmFlowProcess RelatedProcess
		{
			// The grid shows the tasks of this process, so it should be set before data binding.
			get;
			set;
		}

		/// <summary>
		/// Gets or sets ISmObject, which is a host of related process.
		/// </summary>
		ISmObject RelatedObject
		{
			// The host object of RelatedProcess; it is expected to describe the same process.
			get;
			set;
		}

		/// <summary>
		/// Gets or sets ISmNode, which is a host node of related process.
		/// </summary>
		ISmNode RelatedNode
		{
			// Host node of RelatedProcess, kept alongside RelatedObject.
			get;
			set;
		}

		/// <summary>
		/// Gets or sets a value indicating whether a task can be performed.
		/// </summary>
		bool EnablePerformTask
		{
			// When false, the grid should not let a task be performed, so the task events have
			// nothing to raise.
			get;
			set;
		}

		/// <summary>
		/// Raised before performing selected task.
		/// </summary>
		event TaskEventHandler BeforeTaskExecute;

		/// <summary>
		/// Raised after performing selected task.
		/// </summary>
		event TaskEventHandler AfterTaskExecute;
	}

	/// <summary>
	/// Represents the method that will handle the OnBeforeTaskExecute or OnAfterTaskExecute event
	/// of a TasksGrid Control.
	/// </summary>
	public delegate void TaskEventHandler(
		object sender,
		TaskEventArgs e);
}
