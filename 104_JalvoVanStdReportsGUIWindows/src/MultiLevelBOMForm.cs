/*
 * Defines the dialog for a multi-level BOM report, adding to the standard report form a spin edit
 * for the number of levels and a radio group choosing whether levels are shown as numbers or
 * asterisks. Both controls are bound through a BindingSource that InitializeComponent types as
 * MultiLevelBomDataSource and that DoDataBindings later points at the live data source.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using JalvoVan.Solutions.PLMDB;
using JalvoVan.Solutions.PLMDB.GUI.Windows;
using JalvoVan.Solutions.Infrastructure;

namespace JalvoVan.Std.Reports.GUI.Windows
{
	internal class MultiLevelBOMForm : JalvoVan.Std.Reports.GUI.Windows.StandardReportForm
	{
		#region Auto-Generated Windows Forms Designer code

		private DevExpress.XtraEditors.LabelControl lblNumberOfLevels;
		private DevExpress.XtraEditors.SpinEdit editNumberOfLevels;
		private DevExpress.XtraEditors.LabelControl lblLevelDisplaying;
		private DevExpress.XtraEditors.RadioGroup grpShowLevelNumberAs;
		/// <summary>
		/// Only DoDataBindings swaps in the real object, so the editors show nothing useful before
		/// that call.
		/// </summary>
		private System.Windows.Forms.BindingSource multiLevelBomDataSourceBindingSource;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#endregion

		public MultiLevelBOMForm()
		{
			InitializeComponent();
		}
		
		public MultiLevelBOMForm( string sHomeDirectory )
			:base( sHomeDirectory )
		{
			InitializeComponent();
		}

		public DevExpress.XtraEditors.RadioGroup LevelsRadioGroup
		{
			// Exposed so the report starter can replace the two item captions with translated
			// text.
			get{ return grpShowLevelNumberAs; }
		}

		protected override void editNumberOfLevels_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
		{
			// InitializeComponent hooks this handler to the spin edit, and here it only defers to
			// the base form's handling.
			base.editNumberOfLevels_EditValueChanging(sender, e);
		}

		public override void DoDataBindings(StandardReportsDataSource dataSource)
		{
			try
			{
				// The base bindings are set up first, and then this form's own BindingSource is
				// retargeted to the same instance.
				base.DoDataBindings(dataSource);
				multiLevelBomDataSourceBindingSource.DataSource = dataSource;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultiLevelBOMForm));
			this.lblNumberOfLevels = new DevExpress.XtraEditors.LabelControl();
			this.lblLevelDisplaying = new DevExpress.XtraEditors.LabelControl();
			this.editNumberOfLevels = new DevExpress.XtraEditors.SpinEdit();
			this.multiLevelBomDataSourceBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.grpShowLevelNumberAs = new DevExpress.XtraEditors.RadioGroup();
			((System.ComponentModel.ISupportInitialize)(this.grpItem)).BeginInit();
			this.grpItem.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.objectInfoBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnScreenInstructions)).BeginInit();
			this.pnScreenInstructions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnButtonContainer)).BeginInit();
			this.pnButtonContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnMain)).BeginInit();
			this.pnMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbImage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.editNumberOfLevels.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.multiLevelBomDataSourceBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpShowLevelNumberAs.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// pnScreenInstructions
			// 
			this.pnScreenInstructions.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.pnScreenInstructions.Appearance.ForeColor = System.Drawing.Color.Transparent;
			this.pnScreenInstructions.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("pnScreenInstructions.Appearance.Image")));
			this.pnScreenInstructions.Appearance.Options.UseBackColor = true;
			this.pnScreenInstructions.Appearance.Options.UseForeColor = true;
			this.pnScreenInstructions.Appearance.Options.UseImage = true;
			this.pnScreenInstructions.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Skin;
			this.pnScreenInstructions.LookAndFeel.UseDefaultLookAndFeel = false;
			// 
			// lblInstructionHeader
			// 
			this.lblInstructionHeader.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.lblInstructionHeader.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
			this.lblInstructionHeader.Appearance.Options.UseBackColor = true;
			this.lblInstructionHeader.Appearance.Options.UseFont = true;
			this.lblInstructionHeader.Appearance.Options.UseTextOptions = true;
			this.lblInstructionHeader.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.lblInstructionHeader.Text = "PLMLBLMULTILEVELBOMREPORT.INSTRUCTIONHEADER";
			// 
			// lblInstructions
			// 
			this.lblInstructions.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.lblInstructions.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
			this.lblInstructions.Appearance.Options.UseBackColor = true;
			this.lblInstructions.Appearance.Options.UseFont = true;
			this.lblInstructions.Appearance.Options.UseTextOptions = true;
			this.lblInstructions.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.lblInstructions.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.lblInstructions.Text = "PLMLBLMULTILEVELBOMREPORT.INSTRUCTIONS";
			// 
			// btnHelp
			// 
			this.btnHelp.Appearance.Options.UseFont = true;
			this.btnHelp.TabIndex = 4;
			// 
			// btnCancel
			// 
			this.btnCancel.TabIndex = 3;
			// 
			// pnMain
			// 
			this.pnMain.Appearance.BackColor = System.Drawing.SystemColors.Control;
			this.pnMain.Appearance.Options.UseBackColor = true;
			this.pnMain.Controls.Add(this.lblNumberOfLevels);
			this.pnMain.Controls.Add(this.grpShowLevelNumberAs);
			this.pnMain.Controls.Add(this.editNumberOfLevels);
			this.pnMain.Controls.Add(this.lblLevelDisplaying);
			this.pnMain.Controls.SetChildIndex(this.grpItem, 0);
			this.pnMain.Controls.SetChildIndex(this.lblLevelDisplaying, 0);
			this.pnMain.Controls.SetChildIndex(this.editNumberOfLevels, 0);
			this.pnMain.Controls.SetChildIndex(this.grpShowLevelNumberAs, 0);
			this.pnMain.Controls.SetChildIndex(this.lblNumberOfLevels, 0);
			// 
			// lblNumberOfLevels
			// 
			this.lblNumberOfLevels.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.lblNumberOfLevels.Location = new System.Drawing.Point(8, 103);
			this.lblNumberOfLevels.Name = "lblNumberOfLevels";
			this.lblNumberOfLevels.Size = new System.Drawing.Size(200, 13);
			this.lblNumberOfLevels.TabIndex = 1;
			this.lblNumberOfLevels.Text = "PLMLBLMULTILEVELBOMREPORT.NUMBEROFLEVELS";
			// 
			// lblLevelDisplaying
			// 
			this.lblLevelDisplaying.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.lblLevelDisplaying.Location = new System.Drawing.Point(8, 144);
			this.lblLevelDisplaying.Name = "lblLevelDisplaying";
			this.lblLevelDisplaying.Size = new System.Drawing.Size(200, 13);
			this.lblLevelDisplaying.TabIndex = 2;
			this.lblLevelDisplaying.Text = "PLMLBLMULTILEVELBOMREPORT.SHOWLEVELNUMBERAS";
			// 
			// editNumberOfLevels
			// 
			this.editNumberOfLevels.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.multiLevelBomDataSourceBindingSource, "NumberOfLevels", true));
			this.editNumberOfLevels.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
			this.editNumberOfLevels.Location = new System.Drawing.Point(214, 100);
			this.editNumberOfLevels.Name = "editNumberOfLevels";
			this.editNumberOfLevels.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.editNumberOfLevels.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.editNumberOfLevels.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.editNumberOfLevels.Properties.IsFloatValue = false;
			this.editNumberOfLevels.Properties.Mask.EditMask = "n0";
			this.editNumberOfLevels.Properties.MaxLength = 3;
			this.editNumberOfLevels.Properties.MaxValue = new decimal(new int[] {
            999,
            0,
            0,
            0});
			this.editNumberOfLevels.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
			this.editNumberOfLevels.Size = new System.Drawing.Size(48, 20);
			this.editNumberOfLevels.TabIndex = 0;
			this.editNumberOfLevels.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.editNumberOfLevels_EditValueChanging);
			// 
			// multiLevelBomDataSourceBindingSource
			// 
			this.multiLevelBomDataSourceBindingSource.DataSource = typeof(JalvoVan.Std.Reports.MultiLevelBomDataSource);
			// 
			// grpShowLevelNumberAs
			// 
			this.grpShowLevelNumberAs.DataBindings.Add(new System.Windows.Forms.Binding("SelectedIndex", this.multiLevelBomDataSourceBindingSource, "ShowLevelsAsAsterisk", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.grpShowLevelNumberAs.Location = new System.Drawing.Point(26, 163);
			this.grpShowLevelNumberAs.Name = "grpShowLevelNumberAs";
			this.grpShowLevelNumberAs.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.grpShowLevelNumberAs.Properties.Appearance.Options.UseBackColor = true;
			this.grpShowLevelNumberAs.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.grpShowLevelNumberAs.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "RBTMULTILEVELBOMREPORT.NUMBER"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "RBTMULTILEVELBOMREPORT.ASTERISK")});
			this.grpShowLevelNumberAs.Size = new System.Drawing.Size(504, 43);
			this.grpShowLevelNumberAs.TabIndex = 1;
			// 
			// MultiLevelBOMForm
			// 
			this.Appearance.BackColor = System.Drawing.SystemColors.Control;
			this.Appearance.Options.UseBackColor = true;
			this.Appearance.Options.UseFont = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(604, 435);
			this.Name = "MultiLevelBOMForm";
			this.Text = "PLMFRMMULTILEVELBOMREPORT";
			((System.ComponentModel.ISupportInitialize)(this.grpItem)).EndInit();
			this.grpItem.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.objectInfoBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnScreenInstructions)).EndInit();
			this.pnScreenInstructions.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pnButtonContainer)).EndInit();
			this.pnButtonContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pnIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnMain)).EndInit();
			this.pnMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbImage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.editNumberOfLevels.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.multiLevelBomDataSourceBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpShowLevelNumberAs.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
