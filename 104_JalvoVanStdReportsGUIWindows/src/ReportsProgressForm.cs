/*
 * Shows a fixed dialog with no control box while a report runs. It holds a title panel and a
 * marquee progress bar. The title label is bound through progressBindingSource to ReportName, and
 * DoDataBindings attaches the Progress object of a StandardReports instance at runtime.
 * Constructors build the controls first, then load the form icon, the panel background and the
 * panel picture from files under a home directory, skipping any file that does not exist.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.IO;
using System.Reflection;

namespace JalvoVan.Std.Reports.GUI.Windows
{
    class ReportsProgressForm : DevExpress.XtraEditors.XtraForm
    {
        protected DevExpress.XtraEditors.MarqueeProgressBarControl progressBarControl;
        protected DevExpress.XtraEditors.PanelControl pnTitle;
        protected DevExpress.XtraEditors.LabelControl lblReportName;
        protected System.Windows.Forms.PictureBox pnIcon;
        protected System.Windows.Forms.BindingSource progressBindingSource;
        
        private System.ComponentModel.IContainer components = null;

        public ReportsProgressForm()
        {
            InitializeComponent();
            InitializeGraphics(@"c:\Program Files\JALVOVAN\Icons");
        }
        public ReportsProgressForm(string sHomeDirectory)
        {
            InitializeComponent();
            InitializeGraphics(sHomeDirectory);
        }
        public void DoDataBindings(StandardReports dataSource)
        {
            try
            {
                // The label's current text is copied into ReportName before the binding source
                // gets the object, so the label keeps showing that text once the binding reads
                // ReportName.
                dataSource.Progress.ReportName = lblReportName.Text;
                this.progressBindingSource.DataSource = dataSource.Progress;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        protected virtual void InitializeGraphics(string sHomeDirectory)
        {
            try
            {
                // Each relative path starts with a backslash, so sHomeDirectory must not end with
                // one: "C:\App" plus "\smteam32.ico" gives "C:\App\smteam32.ico".
                InitializeImage(this, sHomeDirectory, @"\smteam32.ico");
                InitializeImage(this.pnTitle.Appearance, sHomeDirectory, @"\PLMDB_ProgressBar.bmp");
                InitializeImage(this.pnIcon, sHomeDirectory, @"\Icons\PLMDB_Standard_Report_U.png");
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        protected void InitializeImage(Object oObject, string sHomeDirectory, string sRelativePath)
        {
            try
            {
                string imageFilePath = sHomeDirectory + sRelativePath;
                if (!File.Exists(imageFilePath))
                    return;

                // The form itself receives an Icon through its Icon property; any other object
                // receives a Bitmap through a property named Image.
                string sMemberName = (oObject == this) ? "Icon" : "Image";
                object[] aoNewValues = new object[] { 
									(oObject == this) ? new Icon(imageFilePath) :
									new Bitmap(imageFilePath)
								};

                // For objects other than the form, DeclaredOnly makes reflection find Image only
                // when it is declared on the object's own runtime type, not inherited from a base
                // class; if no such property is found, InvokeMember throws.
                BindingFlags bindingAttr = (oObject == this) ? BindingFlags.SetProperty | BindingFlags.Public | BindingFlags.Instance :
                    BindingFlags.SetProperty | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;

                oObject.GetType().InvokeMember(sMemberName, bindingAttr, null, oObject, aoNewValues);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.progressBarControl = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            this.pnTitle = new DevExpress.XtraEditors.PanelControl();
            this.lblReportName = new DevExpress.XtraEditors.LabelControl();
            this.progressBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.pnIcon = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnTitle)).BeginInit();
            this.pnTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // progressBarControl
            // 
            this.progressBarControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBarControl.EditValue = "PLMPRGREPORTSPROGRESS.MESSAGE";
            this.progressBarControl.Location = new System.Drawing.Point(0, 90);
            this.progressBarControl.Name = "progressBarControl";
            this.progressBarControl.Properties.AllowFocused = false;
            this.progressBarControl.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.progressBarControl.Properties.Appearance.Options.UseBackColor = true;
            this.progressBarControl.Properties.MarqueeAnimationSpeed = 30;
            this.progressBarControl.Properties.ReadOnly = true;
            this.progressBarControl.Properties.ShowTitle = true;
            this.progressBarControl.Size = new System.Drawing.Size(602, 28);
            this.progressBarControl.TabIndex = 1;
            this.progressBarControl.UseWaitCursor = true;
            // 
            // pnTitle
            // 
            this.pnTitle.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnTitle.Appearance.ForeColor = System.Drawing.Color.Transparent;
            this.pnTitle.Appearance.Options.UseBackColor = true;
            this.pnTitle.Appearance.Options.UseForeColor = true;
            this.pnTitle.Appearance.Options.UseImage = true;
            this.pnTitle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch ;
            this.pnTitle.Controls.Add(this.lblReportName);
            this.pnTitle.Controls.Add(this.pnIcon);
            this.pnTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnTitle.Location = new System.Drawing.Point(0, 0);
            this.pnTitle.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.pnTitle.LookAndFeel.UseDefaultLookAndFeel = false;
            this.pnTitle.Margin = new System.Windows.Forms.Padding(0);
            this.pnTitle.Name = "pnTitle";
            this.pnTitle.Size = new System.Drawing.Size(602, 90);
            this.pnTitle.TabIndex = 0;
            this.pnTitle.UseWaitCursor = true;
            // 
            // lblReportName
            // 
            this.lblReportName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblReportName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.progressBindingSource, "ReportName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.lblReportName.Location = new System.Drawing.Point(12, 23);
            this.lblReportName.Name = "lblReportName";
            this.lblReportName.Size = new System.Drawing.Size(518, 16);
            this.lblReportName.TabIndex = 0;
            this.lblReportName.Text = "PLMLBLREPORTSPROGRESS.REPORT";
            this.lblReportName.UseWaitCursor = true;
            // 
            // progressBindingSource
            // 
            this.progressBindingSource.AllowNew = false;
            this.progressBindingSource.DataSource = typeof(JalvoVan.Std.Reports.ReportsProgress);
            // 
            // pnIcon
            // 
            this.pnIcon.Enabled = false;
            this.pnIcon.Location = new System.Drawing.Point(546, 9);
            this.pnIcon.Name = "pnIcon";
            this.pnIcon.Size = new System.Drawing.Size(46, 45);
            this.pnIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pnIcon.TabIndex = 1;
            this.pnIcon.TabStop = false;
            this.pnIcon.UseWaitCursor = true;
            // 
            // ReportsProgressForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(602, 118);
            this.ControlBox = false;
            this.Controls.Add(this.pnTitle);
            this.Controls.Add(this.progressBarControl);
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReportsProgressForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PLMFRMREPORTSPROGRESS";
            this.UseWaitCursor = true;
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnTitle)).EndInit();
            this.pnTitle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.progressBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnIcon)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
