/*
 * Shows an about window whose whole client area is an ActiveX about control. The constructor
 * builds the controls, and any exception during setup is logged and swallowed, so creating the
 * form never throws, though it may be left partly built. Dispose releases the component container
 * before the base form cleanup.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using JalvoVan.Std.Application.UnifiedFormDesigner.Logic;
using AxSmartAboutDialog;
using JalvoVan.Std.Interop.JalvoVan.SmApplic.V531;
using JalvoVan.Std.Interop.JalvoVan.SmGUISrv.V522;
namespace JalvoVan.Std.Application.UnifiedFormDesigner.GUI
{
	/// <summary>
    /// AboutForm contains application about form.
	/// </summary>
    public class AboutForm : System.Windows.Forms.Form
    {
        public AxJalvovanAbout axJalvovanAbout1;
		private System.ComponentModel.Container components;

		/// <summary>
        /// Constructor of AboutForm.
		/// </summary>
        public AboutForm()
		{
            try
            {
                InitializeComponent();

            }
            catch (Exception ex)
            {
                // Only the exception message is logged, with a prefix naming the form; the
                // exception is not rethrown.
                LoggerUtilities.LogError("WFD AboutForm:" + ex.Message);
            }
		}

		/// <summary>
		/// Cleans up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
            // The container is released only on an explicit Dispose, not on the finalizer path.
            if (disposing && components != null)
            {
                components.Dispose();
            }
			// Base cleanup runs whether or not disposing is true.
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
        /// Required method for Designer support. Do not modify the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            try
            {
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
                this.axJalvovanAbout1 = new AxSmartAboutDialog.AxJalvovanAbout();
                ((System.ComponentModel.ISupportInitialize)(this.axJalvovanAbout1)).BeginInit();
                this.SuspendLayout();
                // 
                // axJalvovanAbout1
                // 
                this.axJalvovanAbout1.Dock = System.Windows.Forms.DockStyle.Fill;
                this.axJalvovanAbout1.Location = new System.Drawing.Point(0, 0);
                this.axJalvovanAbout1.Name = "axJalvovanAbout1";
                this.axJalvovanAbout1.Size = new System.Drawing.Size(485, 299);
                this.axJalvovanAbout1.TabIndex = 1;
                // 
                // AboutForm
                // 
                this.ClientSize = new System.Drawing.Size(485, 299);
                this.Controls.Add(this.axJalvovanAbout1);
                this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
                this.MaximizeBox = false;
                this.Name = "AboutForm";
                this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                this.Text = "About Web Form Designer";
                ((System.ComponentModel.ISupportInitialize)(this.axJalvovanAbout1)).EndInit();
                this.ResumeLayout(false);

            }
            catch (Exception ex)
            {
                 LoggerUtilities.LogError("WFD AboutForm:" + ex.Message);
            }
		}

		#endregion
	}
}
