using System;
using JalvoVan.Std.Integration.Common.CommonTypes;

namespace JalvoVan.Std.Integration.Common.Services
{
	#region ProgressMessageEventArgs
	/// <summary>
	/// Summary description for ProgressMessageEventArgs.
	/// </summary>
	public class ProgressMessageEventArgs : EventArgs
	{
		/// <summary>
		/// Carries the single message for one step of a long-running process.
		/// </summary>
		private INLSItem nlsItem;

		public ProgressMessageEventArgs(INLSItem nlsItem)
		{
			this.nlsItem = nlsItem;
		}

		public INLSItem NLSItem
		{
			get{	return nlsItem;	}
		}

	}
	#endregion
	#region ProgressBeginEventArgs
	/// <summary>
	/// Summary description for ProgressBeginEventArgs.
	/// </summary>
	public class ProgressBeginEventArgs : EventArgs
	{
		/// <summary>
		/// Carries the messages given when the process starts; the array is kept as passed, not
		/// copied.
		/// </summary>
		private INLSItem[] messages;

		public ProgressBeginEventArgs(INLSItem[] messages)
		{
			this.messages = messages;
		}

		/// <summary>
		/// Returns the same array instance, so changes by a handler are seen by every later
		/// handler.
		/// </summary>
		public INLSItem[] Messages
		{
			get{	return messages;	}
		}
	}
	#endregion
	#region IProgressBroker
	/// <summary>
	/// Summary description for IProgressBroker.
	/// </summary>
	public interface IProgressBroker
	{
		/// <summary>
		/// The ProgressBegin event is supposed to indicate beginning of some time consuming process.
		/// </summary>
		event ProgressBeginEventHandler				ProgressBegin;
		/// <summary>
		/// The ProgressMessage event is supposed to indicate each step of some time consuming process.
		/// </summary>
		event ProgressMessageEventHandler			ProgressMessage;
		/// <summary>
		/// The ProgressFinish event is supposed to indicate completion of some time consuming process.
		/// </summary>
		event ProgressFinishEventHandler			ProgressFinish;
	}
	#endregion
	#region ProgressBeginEventHandler, ProgressMessageEventHandler, ProgressFinishEventHandler
	/// <summary>
	///		When some time consuming process starts, it should call this method and pass a delegate
	///		which takes exactly two parameters - sender (being component issuing the 
	///		event) and event arguments.
	///		Any callbacks to the hosting environment supplied via 
	///		IProgressBroker being passed to the component are not guaranteed to be called from
	///		the main UI thread and care must be taken when implementing IProgressBroker handlers - 
	///		i.e. do not touch UI directly, rather pass the information along using the synchronized
	///		means - i.e. window messages or something of that kind.
	/// </summary>
	public delegate void ProgressBeginEventHandler(	Object	sender, 
													ProgressBeginEventArgs e);

	/// <summary>
	/// Before each step in the progress loop
	/// </summary>
	public delegate void ProgressMessageEventHandler(	Object	sender, 
														ProgressMessageEventArgs e);

	/// <summary>
	/// When the progress loop is over
	/// </summary>
	public delegate void ProgressFinishEventHandler(	Object	sender, 
														System.EventArgs e);

	#endregion
}
