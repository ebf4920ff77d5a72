using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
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
		/// Passed to the tool as its ILegacyEvents. The tool's OnClose ends the message loop run on
		/// this context.
		/// </summary>
		class ToolContext : ApplicationContext, ILegacyEvents
		{
			bool running;

			public ToolContext()
			{
				this.running = true;
			}

			#region ILegacyEvents Members

			public void OnClose()
			{
				// running is cleared first, so a tool that closes during Show never gets a message
				// loop started.
				this.running = false;
				// Under Mono a context without a MainForm posts its quit to the first UI thread (the
				// console's): the tool's window of this thread takes it to this loop instead.
				MainForm = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !f.InvokeRequired);
				ExitThreadCore();
			}

			#endregion

			public bool Running
			{
				get
				{
					return running;
				}
			}
		}

		private ILegacyAppletInformation appletInfo;
		private IJalvoVanLegacyServices m_jalvoVanLegacyService;
		private Type m_toolType;
		private bool m_separateThread;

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
			// The session is taken before the outer try. Once obtained, it is closed on every exit
			// path.
			var session = m_jalvoVanLegacyService.GetNewSession(appletInfo.AppletID);
			try
			{
				ToolContext t = new ToolContext();
				try
				{
					tool = CreateTool(m_toolType);
					tool.Show(session, t);
					// A message loop runs only on a separate thread, and only if the tool has not
					// already closed during Show.
					if (m_separateThread && t.Running)
					{
						Application.Run(t);
					}
				}
				catch (Exception ex)
				{
					// Errors from creating or showing the tool go to the Application event log and
					// are not rethrown. The finally block still runs.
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
