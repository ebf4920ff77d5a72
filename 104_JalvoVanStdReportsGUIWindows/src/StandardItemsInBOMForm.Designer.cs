namespace JalvoVan.Std.Reports.GUI.Windows
{
    partial class StandardItemsInBOMForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StandardItemsInBOMForm));
            this.lblNumberOfLevels = new DevExpress.XtraEditors.LabelControl();
            this.editNumberOfLevels = new DevExpress.XtraEditors.SpinEdit();
            this.standardItemsInBOMBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.checkSummeryModeReport = new DevExpress.XtraEditors.CheckEdit();
            this.chkLLI = new DevExpress.XtraEditors.CheckEdit();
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
            ((System.ComponentModel.ISupportInitialize)(this.standardItemsInBOMBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkSummeryModeReport.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLLI.Properties)).BeginInit();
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
            this.pnScreenInstructions.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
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
            this.lblInstructionHeader.Text = "PLMLBLSTANDARDITEMSINBOMREPORT.INSTRUCTIONHEADER";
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
            this.lblInstructions.Text = "PLMLBLSTANDARDITEMSINBOMREPORT.INSTRUCTIONS";
            // 
            // btnHelp
            // 
            this.btnHelp.Appearance.Options.UseFont = true;
            // 
            // pnMain
            // 
            this.pnMain.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.pnMain.Appearance.Options.UseBackColor = true;
            this.pnMain.Controls.Add(this.chkLLI);
            this.pnMain.Controls.Add(this.checkSummeryModeReport);
            this.pnMain.Controls.Add(this.lblNumberOfLevels);
            this.pnMain.Controls.Add(this.editNumberOfLevels);
            this.pnMain.Controls.SetChildIndex(this.grpItem, 0);
            this.pnMain.Controls.SetChildIndex(this.editNumberOfLevels, 0);
            this.pnMain.Controls.SetChildIndex(this.lblNumberOfLevels, 0);
            this.pnMain.Controls.SetChildIndex(this.checkSummeryModeReport, 0);
            this.pnMain.Controls.SetChildIndex(this.chkLLI, 0);
            // 
            // lblNumberOfLevels
            // 
            this.lblNumberOfLevels.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblNumberOfLevels.Location = new System.Drawing.Point(8, 69);
            this.lblNumberOfLevels.Name = "lblNumberOfLevels";
            this.lblNumberOfLevels.Size = new System.Drawing.Size(256, 13);
            this.lblNumberOfLevels.TabIndex = 0;
            this.lblNumberOfLevels.Text = "PLMLBLSTANDARDITEMSINBOMREPORT.NUMBEROFLEVELS";
            // 
            // editNumberOfLevels
            // 
            this.editNumberOfLevels.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.standardItemsInBOMBindingSource, "NumberOfLevels", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.editNumberOfLevels.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.editNumberOfLevels.Location = new System.Drawing.Point(268, 66);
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
            this.editNumberOfLevels.TabIndex = 1;
            this.editNumberOfLevels.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.editNumberOfLevels_EditValueChanging);
            // 
            // standardItemsInBOMBindingSource
            // 
            this.standardItemsInBOMBindingSource.DataSource = typeof(StandardItemsInBOMDataSource);
            // 
            // checkSummeryModeReport
            // 
            this.checkSummeryModeReport.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.standardItemsInBOMBindingSource, "SummaryMode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkSummeryModeReport.Location = new System.Drawing.Point(6, 151);
            this.checkSummeryModeReport.Name = "checkSummeryModeReport";
            this.checkSummeryModeReport.Properties.Caption = "PLMCHKSUMMARYREPORTS.SUMMARYMODE";
            this.checkSummeryModeReport.Size = new System.Drawing.Size(256, 19);
            this.checkSummeryModeReport.TabIndex = 3;
            // 
            // chkLLI
            // 
            this.chkLLI.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.standardItemsInBOMBindingSource, "LLI", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkLLI.Location = new System.Drawing.Point(6, 129);
            this.chkLLI.Name = "chkLLI";
            this.chkLLI.Properties.Caption = "PLMCHKSUMMARYREPORTS.LLI";
            this.chkLLI.Size = new System.Drawing.Size(256, 19);
            this.chkLLI.TabIndex = 2;
            // 
            // StandardItemsInBOMForm
            // 
            this.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(604, 435);
            this.Name = "StandardItemsInBOMForm";
            this.Text = "PLMFRMSTANDARDITEMSINBOMREPORT";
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
            ((System.ComponentModel.ISupportInitialize)(this.standardItemsInBOMBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkSummeryModeReport.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLLI.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblNumberOfLevels;
        private DevExpress.XtraEditors.SpinEdit editNumberOfLevels;
        private DevExpress.XtraEditors.CheckEdit chkLLI;
        private DevExpress.XtraEditors.CheckEdit checkSummeryModeReport;
        private System.Windows.Forms.BindingSource standardItemsInBOMBindingSource;
    }
}
