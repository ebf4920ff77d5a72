using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using JalvoVan.Std.Common.Infrastructure.CompositeUI.Commands;
using JalvoVan.Std.Common.Infrastructure.ObjectBuilder;
using JalvoVan.Std.Common.Infrastructure.CompositeUI.SmartParts;

namespace JalvoVan.Std.Admin.Legacy
{
	/// <summary>
	/// This class represents SmartPart (Tool tile) for LegacyAppletWorkItem.
	/// </summary>
	[SmartPart]
	public partial class LegacyAppletView : UserControl, ISmartPartInfoProvider
	{
		private LegacyAppletController controller;

		/// <summary>
		/// This instance of the LegacyAppletController. Service provider.
		/// </summary>
		[CreateNew]
		public LegacyAppletController Controller
		{
			get { return controller; }
			set { controller = value; }
		}
		/// <summary>
		/// ctor.
		/// </summary>
		public LegacyAppletView()
		{
			InitializeComponent();
		}
		/// <summary>
		/// This method handles OnLoad.
		/// </summary>
		/// <param name="e">EventArgs object</param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			this.Dock = DockStyle.Fill;

			controller.WorkItem.Commands["Cmd://ExecuteLegacyCommand"].AddInvoker(linkLabel, "Click");

			// Each read of Logo makes a new bitmap from the work item's icon, so this line and the
			// next each create one.
			if (Controller.Logo != null)
			{
				this.logoPictureBox.Image = controller.Logo;
			}

			this.linkLabel.Text = controller.Description;

		}
		/// <summary>
		/// Gets smart part information.
		/// </summary>
		/// <param name="smartPartInfoType">Type of info object</param>
		/// <returns>SmartPartInfo object</returns>
		public ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType)
		{
			// The tile title is the applet name from the catalog. The second SmartPartInfo
			// argument is left empty.
			string legacyName = this.Controller.Title;
			return new SmartPartInfo(legacyName, "");
		}
	}
}
