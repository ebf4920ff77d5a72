using System;
using System.Drawing;

using JalvoVan.Std.Common.Infrastructure.CompositeUI;
using JalvoVan.Std.Common.Infrastructure.CompositeUI.Commands;
using JalvoVan.Std.Admin.Common;

namespace JalvoVan.Std.Admin.Legacy
{
	/// <summary>
	/// This class represents controller fot the LegacyAppletView
	/// </summary>
	public class LegacyAppletController : Controller
	{
		System.Windows.Forms.Control ctrl;
		/// <summary>
		/// Runs on the thread that raised the executor's OnClose. BeginInvoke moves the re-enable
		/// onto the thread that owns the link label.
		/// </summary>
		private void OnLegacyClose()
		{
			if (ctrl != null)
			{
				ctrl.BeginInvoke((OnCoseHandler)delegate
				{
					ctrl.Enabled = true;
				});
			}
		}

		/// <summary>
		/// Handle command to execute tool.
		/// </summary>
		[CommandHandler("Cmd://ExecuteLegacyCommand")]
		public void Execute(Object sender, EventArgs args)
		{
			LegacyAppletView legacyAppletView = WorkItem.SmartParts.Get<LegacyAppletView>("View");
			// The view is looked up under the key "View", the same key LegacyAppletWorkItem.Show
			// registers it with.
			ctrl = legacyAppletView.linkLabel;
			if (ctrl != null)
			{
				// The link stays disabled until OnLegacyClose runs, so a second click cannot start
				// another instance.
				ctrl.Enabled = false;
			}
			((LegacyAppletWorkItem)this.WorkItem).Execute(OnLegacyClose);
		}


		/// <summary>
		/// Gets the Title name.
		/// </summary>
		public string Title
		{
			get
			{
				return ((IAdminApplet)this.WorkItem).Name;
			}
		}
		/// <summary>
		/// Gets the Logo Image.
		/// </summary>
		public Image Logo
		{
			get
			{
				// Builds a new bitmap from the icon on every read.
				return ((LegacyAppletWorkItem)this.WorkItem).Icon.ToBitmap();
			}
		}
		/// <summary>
		/// Gets the Description .
		/// </summary>
		public string Description
		{
			get
			{
				return ((LegacyAppletWorkItem)this.WorkItem).Description;
			}
		}
	}
}
