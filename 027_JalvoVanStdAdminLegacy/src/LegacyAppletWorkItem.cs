using System;
using System.Drawing;

using JalvoVan.Std.Common.CAB.JalvoVan.Interfaces;
using JalvoVan.Std.Common.CAB.JalvoVan.Legacy;
using JalvoVan.Std.Common.Infrastructure.CompositeUI;
using JalvoVan.Std.Common.Infrastructure.CompositeUI.SmartParts;
using JalvoVan.Std.Admin.Common;

namespace JalvoVan.Std.Admin.Legacy
{
	public delegate void OnCoseHandler();

	/// <summary>
	/// This class is the implementation of IAdminApplet for the legacy tools.
	/// </summary>
	public class LegacyAppletWorkItem : WorkItem, IAdminApplet
	{
		readonly ILegacyAppletInformation legacyAppletInformation;
		readonly Type legacyToolType;

		bool running;
		private OnCoseHandler m_onClose;
		private string m_description;
		IAppletCategory category;

		/// <summary>
		/// Looks key up in the AdminConsole "Errors" NLS table. A null or empty translation, or any
		/// exception from the lookup, yields defaultValue.
		/// </summary>
		private string Translate(string key, string defaultValue)
		{
			try
			{
				INLSService nls = Services.Get<IJalvoVanServices>().NLS;
				string desc = nls.Translate("jalvovan.std.NLS.Errors.AdminConsole", "Errors", key);
				if (string.IsNullOrEmpty(desc))
				{
					desc = defaultValue;
				}
				return desc;
			}
			catch
			{
				return defaultValue;
			}
		}
		private string GetDescription()
		{
			if (string.IsNullOrEmpty(m_description))
			{
				// The catalog description serves as both the NLS key and the fallback text. The
				// result is cached, but an empty result is looked up again on every call.
				m_description = Translate(this.legacyAppletInformation.Description, this.legacyAppletInformation.Description ?? string.Empty).Trim();
				// Turns the literal four-character sequence \r\n into a real line break.
				this.m_description = this.m_description.Replace("\\r\\n", Environment.NewLine);
			}
			return this.m_description;
		}
		/// <summary>
		/// Resolved once from the root work item's IAdminApplets service and cached. A null
		/// category is looked up again on the next call.
		/// </summary>
		private IAppletCategory GetCategory()
		{
			if (category == null)
			{
				IAdminApplets applets = this.RootWorkItem.Services.Get<IAdminApplets>();
				this.category = applets.GetCategory(this.legacyAppletInformation.Category);
			}
			return this.category;
		}

		private ILegacyExecutor GetExecutor(Type type)
		{
			IJalvoVanLegacyServices legacyServices = Services.Get<IJalvoVanLegacyServices>();
			// COM types get COMLegacyExecutor, which releases the tool's COM reference. All other
			// types get AssemblyLegacyExecutor, which disposes the tool if it can.
			if (type.IsCOMObject)
			{
				return new COMLegacyExecutor(legacyServices, type);
			}
			return new AssemblyLegacyExecutor(legacyServices, type);
		}

		internal LegacyAppletWorkItem(ILegacyAppletInformation legacyAppletInformation, Type legacyToolType)
		{
			this.legacyAppletInformation = legacyAppletInformation;
			this.legacyToolType = legacyToolType;
		}
		/// <summary>
		/// Raised on the tool's thread. Clearing running lets RequestClose allow closing again.
		/// </summary>
		void legacyItemExecutor_OnClose(object sender, EventArgs e)
		{
			running = false;
			if (m_onClose != null)
			{
				m_onClose();
			}
		}
		/// <summary>
		///This method is used to execute legacy applet.
		/// </summary>
		/// <param name="onClose">Delegate. Raised when the applet is closed.</param>
		public void Execute(OnCoseHandler onClose)
		{
			// Each call creates a new executor and replaces the stored callback. Because
			// SeparateThread is set, Execute returns as soon as the thread starts.
			this.m_onClose = onClose;
			running = true;
			ILegacyExecutor executor = this.GetExecutor(this.legacyToolType);
			executor.SeparateThread = true;
			executor.OnClose += new EventHandler<EventArgs>(legacyItemExecutor_OnClose);
			executor.Execute(legacyAppletInformation);
		}
		/// <summary>
		/// This method is used in case if we need to make some customization(for example: the user does not have an 
		/// admin priveleagies---> display in gray color).
		/// </summary>
		/// <returns></returns>
		public bool Initialize()
		{
			// The result is false only when the tool needs admin rights and the user lacks them.
			bool isAdministrator = Services.Get<IJalvoVanServices>().IsAdministrator;
			if (this.legacyAppletInformation.AdminPrivilegeRequired)
			{
				return isAdministrator;
			}
			else
			{
				return true;
			}
		}

		/// <summary>
		/// This method is used to display the applet view in the workspace.
		/// </summary>
		/// <param name="Workspace">SmartPartWorkspace instance.</param>
		public void Show(IWorkspace Workspace)
		{
			LegacyAppletView view;

			// The view is created and translated only once per work item. Later calls show the
			// same instance.
			if (!this.Items.Contains("View"))
			{
				view = this.Items.AddNew<LegacyAppletView>("View");
				Services.Get<IJalvoVanServices>().NLS.Translate(view, "jalvovan.std.NLS.Controls.AdminConsole", "Controls");
			}
			LegacyAppletView workspaceView = this.Items.Get<LegacyAppletView>("View");
			Workspace.Show(workspaceView);
		}
		/// <summary>
		/// If this metod returns True the nested WorkItem will be closed.
		/// </summary>
		/// <returns></returns>
		public bool RequestClose()
		{
			// The work item refuses to close while a tool is running.
			return !running;
		}

		/// <summary>
		///This method is used to close the application. In the current version it is not implemented.
		/// </summary>
		public void Close()
		{

		}
		/// <summary>
		/// Gets applet ID.
		/// </summary>
		public string AppletID
		{
			// A missing ID is reported as an empty string.
			get { return legacyAppletInformation.AppletID ?? string.Empty; }
		}
		/// <summary>
		/// Gets IAppletCategory instance.
		/// </summary>
		public IAppletCategory Category
		{
			get { return GetCategory(); }
		}
		/// <summary>
		/// Gets name of the applet.
		/// </summary>
		public string Name
		{
			get { return this.legacyAppletInformation.Name; }
		}

		/// <summary>
		/// Gets icon of the applet.
		/// </summary>
		public Icon Icon
		{
			get
			{
				return this.legacyAppletInformation.Icon;
			}
			set
			{
				this.legacyAppletInformation.Icon = value;
			}
		}
		/// <summary>
		/// Gets logo of the applet.
		/// </summary>
		public Image Logo
		{
			get { return this.legacyAppletInformation.Logo; }
		}
		/// <summary>
		/// Gets description of the applet.
		/// </summary>
		public string Description
		{
			get { return this.GetDescription(); }
		}

		#region IAdminApplet Members


		/// <summary>
		/// The apartment mode.
		/// </summary>
		public string Apartment
		{
			get { return legacyAppletInformation.Apartment; }
		}

		#endregion
	}
}
