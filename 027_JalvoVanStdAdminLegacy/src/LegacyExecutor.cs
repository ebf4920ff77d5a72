using System;
using System.Threading;
using System.Runtime.InteropServices;

using JalvoVan.Std.Admin.Legacy.Interfaces;
using JalvoVan.Std.Common.CAB.JalvoVan.Legacy;

namespace JalvoVan.Std.Admin.Legacy
{
	/// <summary>
	/// Runs a tool with its own session, optionally on its own thread. OnClose is raised when the
	/// tool finishes, including after an error.
	/// </summary>
	internal class LegacyExecutor : ILegacyExecutor
	{
		/// <summary>
		/// Passed to the tool as its ILegacyEvents. The tool's OnClose, from whatever thread the tool
		/// raises it on, releases the tool's thread waiting in ThreadProc.
		/// </summary>
		class ToolContext : ILegacyEvents
		{
			readonly ManualResetEvent closed = new ManualResetEvent(false);

			#region ILegacyEvents Members

			public void OnClose()
			{
				// A tool that closes during Show leaves the event set, so its thread does not wait.
				closed.Set();
			}

			#endregion

			public WaitHandle Closed
			{
				get
				{
					return closed;
				}
			}
		}

		private ILegacyAppletInformation appletInfo;
		private IJalvoVanLegacyServices m_jalvoVanLegacyService;
		private Type m_toolType;
		private bool m_separateThread;
		// The UI thread that started a separate-thread tool: the tool's windows are created there.
		private SynchronizationContext m_ui;

		/// <summary>
		///  Raises when the applet is closed.
		/// </summary>
		public event EventHandler<EventArgs> OnClose;

		private void RaiseOnCloseEvent()
		{
			if (OnClose != null)
			{
				OnClose(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// This method is used to create an instance of ILegacyTool.
		/// </summary>
		/// <param name="legacyToolType">Type object</param>
		/// <returns>ILegacyTool instance.</returns>
		protected virtual ILegacyTool CreateTool(Type legacyToolType)
		{
			return LegacyCatalog.AppletActivator.Create(this.appletInfo, legacyToolType);
		}
		/// <summary>
		/// This method is used to release ILegacyTool instance.
		/// </summary>
		/// <param name="tool">ILegacyTool instance.</param>
		protected virtual void DisposeTool(ILegacyTool tool)
		{

		}
		private void CloseSession(JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmSession session)
		{
			if (session != null)
			{
				session.Close();
				// Only a COM session holds a reference to release (the PLM stand-in's sessions are managed objects).
				if (Marshal.IsComObject(session)) Marshal.ReleaseComObject(session);
			}
		}

		private void ThreadProc()
		{
			ILegacyTool tool = null;
			// The session is taken inside the inner try, so a failure to get it is logged like any
			// other error and OnClose is still raised. Once obtained, it is closed on every exit path.
			JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmSession session = null;
			try
			{
				ToolContext t = new ToolContext();
				try
				{
					session = m_jalvoVanLegacyService.GetNewSession(appletInfo.AppletID);
					// Mono's WinForms cannot run windows on two threads: the tool is created and shown
					// on the UI thread that started it, and its own thread waits for its close.
					SendOrPostCallback show = delegate { tool = CreateTool(m_toolType); tool.Show(session, t); };
					if (m_ui != null) m_ui.Send(show, null); else show(null);
					if (m_separateThread)
					{
						t.Closed.WaitOne();
					}
				}
				catch (Exception ex)
				{
					// Errors from getting the session or from creating or showing the tool go to the
					// Application event log and are not rethrown. The finally block still runs.
					System.Diagnostics.EventLog.WriteEntry("JalvoVan AdminConosle", ex.ToString(), System.Diagnostics.EventLogEntryType.Error);
				}
			}
			finally
			{
				// Order: release the tool, then close its session, then report the close.
				if (tool != null)
				{
					DisposeTool(tool);
				}
				CloseSession(session);
				RaiseOnCloseEvent();
			}
		}

		/// <summary>
		/// ctor.
		/// </summary>
		/// <param name="jalvoVanLegacyService">IJalvoVanLegacyServices instance.</param>
		/// <param name="tooltype">Type object.</param>
		public LegacyExecutor(IJalvoVanLegacyServices jalvoVanLegacyService, Type tooltype)
		{
			this.m_jalvoVanLegacyService = jalvoVanLegacyService;
			m_toolType = tooltype;
		}

		/// <summary>
		///  This method is used to execute legacy applet.
		/// </summary>
		/// <param name="legacyInformation">ILegacyAppletInformation instance.</param>
		public void Execute(ILegacyAppletInformation legacyInformation)
		{
			this.appletInfo = legacyInformation;

			if (m_separateThread)
			{
				m_ui = SynchronizationContext.Current;
				// A background thread keeps an open tool from holding the process alive.
				Thread t = new Thread(new ThreadStart(ThreadProc)) {IsBackground = true};
				// Only the exact, case-sensitive value "STA" requests STA, and it must be set
				// before Start. Any other value leaves the thread's default.
				if (legacyInformation.Apartment == "STA")
				{
					t.TrySetApartmentState(ApartmentState.STA);
				}
				t.Start();
			}
			else
			{
				ThreadProc();
			}
		}

		/// <summary>
		/// Gets or sets a value which indicates if the applet works in a separate thread. 
		/// </summary>
		public bool SeparateThread
		{
			get { return this.m_separateThread; }
			set { this.m_separateThread = value; }
		}
	}
}
