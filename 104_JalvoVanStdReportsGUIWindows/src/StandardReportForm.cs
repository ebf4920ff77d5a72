/*
 * A report dialog built on SolutionsForm that shows an item's ID, description and revision and
 * lets the user tick HTML and Excel output. The caller creates the form, then calls DoDataBindings
 * with a StandardReportsDataSource: the check boxes bind to that object and the item labels bind
 * to its Item. The Run button carries DialogResult.OK and is the AcceptButton, so pressing it or
 * Enter closes a modal dialog with OK.
 */
namespace JalvoVan.Std.Reports.GUI.Windows
{                
  using System;
  using System.Windows.Forms;
  using DevExpress.XtraEditors;
  using DevExpress.XtraEditors.Controls;

  using JalvoVan.Std.UI;
  using JalvoVan.Solutions.PLMDB.GUI.Windows;

  internal class StandardReportForm : SolutionsForm
  {
    #region "Designer Code"

    protected DevExpress.XtraEditors.SimpleButton btnRun;
    protected DevExpress.XtraEditors.GroupControl grpItem;     
    protected DevExpress.XtraEditors.LabelControl lblItemRevision;
    protected DevExpress.XtraEditors.LabelControl lblItemDescription;
    protected DevExpress.XtraEditors.LabelControl lblItemID;
    protected DevExpress.XtraEditors.LabelControl lblRevision;
    protected DevExpress.XtraEditors.LabelControl lblDescription;
    protected DevExpress.XtraEditors.LabelControl lblID;
    protected System.Windows.Forms.BindingSource objectInfoBindingSource;
    private DevExpress.XtraEditors.LabelControl lblLayout;
    private DevExpress.XtraEditors.GroupControl grpLayout;
    private DevExpress.XtraEditors.CheckEdit chkHTML;
    private DevExpress.XtraEditors.CheckEdit chkExcel;
    private System.Windows.Forms.BindingSource standardReportsBindingSource;
    private System.ComponentModel.IContainer components = null;

    #endregion

    #region "Protected Methods"

    /// <summary>
    /// After a check box toggles, focus moves to the next tab stop in the same container, wrapping
    /// around at the end.
    /// </summary>
    protected virtual void repositoryItemCheckEdit_CheckedChanged(object sender, EventArgs e) 
    {
      try 
      {
        CheckEdit oCheckEdit = sender as CheckEdit;
        if(oCheckEdit == null) return;        
        oCheckEdit.GetContainerControl().SelectNextControl(oCheckEdit, true, true, true, true);
      } 
      catch 
      {
        throw;
      }        
    }

    /// <summary>
    /// Keeps the value off zero. Stepping down from 1 to 0 becomes -1, and stepping up from -1 to 0
    /// becomes 1. Convert.ToInt32 turns null into 0, so a null new value is replaced the same way.
    /// </summary>
    protected virtual void editNumberOfLevels_EditValueChanging(object sender, ChangingEventArgs e) 
    {
      try 
      {        
        if(Convert.ToInt32(e.NewValue) != 0 ) return;        
        if(Convert.ToInt32(e.OldValue) < 0)
        {
          e.NewValue = 1;
          return;        
        }        
        e.NewValue = -1; 
      } 
      catch 
      {
        throw;
      }        
    }
    #endregion

    #region "Protected"

    protected override void InitializeGraphics(string sHomeDirectory)
    {
      try
      {        
        this.InitializeImage(this, sHomeDirectory, @"\PLMDB_Standard_Reports_Icon.ico");
        this.InitializeImage(pnScreenInstructions.Appearance, sHomeDirectory, @"\PLMDB_TopBanner.bmp");  
        this.InitializeImage(pbImage, sHomeDirectory, @"\PLMDB_SideBanner.bmp");        
      }
      catch (Exception ex)
      {
        throw ex;
      }
    }
    #endregion

    #region "Constructors"

    public StandardReportForm() : base()
    {      
      InitializeComponent();      
      // Without a home directory, the icon is read from a fixed install folder.
      this.InitializeImage(pnIcon, @"c:\Program Files\JALVOVAN\Icons", @"\Icons\PLMDB_Standard_Report_U.png");             
      
    }
    public StandardReportForm(string sHomeDirectory) : base(sHomeDirectory)
    {
      InitializeComponent();
      this.InitializeImage(pnIcon, sHomeDirectory, @"\Icons\PLMDB_Standard_Report_U.png");
    }

    #endregion

    #region "Dispose"

    protected override void Dispose( bool disposing )
    {
      if( disposing && components != null )
        components.Dispose();
      
      base.Dispose( disposing );
    }
    #endregion    
    #region "Public Methods"

    /// <summary>
    /// Replaces the design-time type placeholders with live objects. Call it before showing the
    /// form. A null oDataSource throws when Item is read.
    /// </summary>
    public virtual void DoDataBindings(StandardReportsDataSource oDataSource)
    {
      this.standardReportsBindingSource.DataSource = oDataSource;
      this.objectInfoBindingSource.DataSource = oDataSource.Item;
    }
    #endregion
    #region "Windows Forms Designer generated code"    
    /// <summary>
    /// The check boxes use OnPropertyChanged, so each tick is written to the data source at once.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();      
      System.ComponentModel.ComponentResourceManager resources
        = new System.ComponentModel.ComponentResourceManager(typeof(StandardReportForm));
      this.btnRun = new DevExpress.XtraEditors.SimpleButton();      
      this.grpItem = new DevExpress.XtraEditors.GroupControl();      
      this.lblItemRevision = new DevExpress.XtraEditors.LabelControl();      
      this.objectInfoBindingSource = new System.Windows.Forms.BindingSource(this.components);      
      this.lblItemDescription = new DevExpress.XtraEditors.LabelControl();      
      this.lblItemID = new DevExpress.XtraEditors.LabelControl();      
      this.lblRevision = new DevExpress.XtraEditors.LabelControl();      
      this.lblDescription = new DevExpress.XtraEditors.LabelControl();      
      this.lblID = new DevExpress.XtraEditors.LabelControl();      
      this.lblLayout = new DevExpress.XtraEditors.LabelControl();      
      this.grpLayout = new DevExpress.XtraEditors.GroupControl();      
      this.chkExcel = new DevExpress.XtraEditors.CheckEdit();      
      this.standardReportsBindingSource = new System.Windows.Forms.BindingSource(this.components);      
      this.chkHTML = new DevExpress.XtraEditors.CheckEdit();      

      ((System.ComponentModel.ISupportInitialize)(this.pnScreenInstructions)).BeginInit();
      this.pnScreenInstructions.SuspendLayout();      
      ((System.ComponentModel.ISupportInitialize)(this.pnButtonContainer)).BeginInit();
      this.pnButtonContainer.SuspendLayout();      
      ((System.ComponentModel.ISupportInitialize)(this.pnIcon)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pnMain)).BeginInit();
      this.pnMain.SuspendLayout();      
      ((System.ComponentModel.ISupportInitialize)(this.pbImage)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.grpItem)).BeginInit();
      this.grpItem.SuspendLayout();      
      ((System.ComponentModel.ISupportInitialize)(this.objectInfoBindingSource)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.grpLayout)).BeginInit();
      this.grpLayout.SuspendLayout();      
      ((System.ComponentModel.ISupportInitialize)(this.chkExcel.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.standardReportsBindingSource)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkHTML.Properties)).BeginInit();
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
      // pnButtonContainer
      // 
      this.pnButtonContainer.Controls.Add(this.btnRun);     
      this.pnButtonContainer.TabIndex = 1;      
      this.pnButtonContainer.Controls.SetChildIndex(this.btnHelp, 0);      
      this.pnButtonContainer.Controls.SetChildIndex(this.btnCancel, 0);      
      this.pnButtonContainer.Controls.SetChildIndex(this.btnRun, 0);      
      // 
      // lblInstructionHeader
      // 
      this.lblInstructionHeader.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.lblInstructionHeader.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
      this.lblInstructionHeader.Appearance.Options.UseBackColor = true;
      this.lblInstructionHeader.Appearance.Options.UseFont = true;
      this.lblInstructionHeader.Appearance.Options.UseTextOptions = true;
      this.lblInstructionHeader.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
      this.lblInstructionHeader.Visible = false;
      // 
      // lblInstructions
      // 
      this.lblInstructions.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.lblInstructions.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
      this.lblInstructions.Appearance.Options.UseBackColor = true;
      this.lblInstructions.Appearance.Options.UseFont = true;
      this.lblInstructions.Appearance.Options.UseTextOptions = true;
      this.lblInstructions.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
      this.lblInstructions.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
      // 
      // btnHelp
      // 
      this.btnHelp.Appearance.Options.UseFont = true;      
      this.btnHelp.TabIndex = 2;
      // 
      // btnCancel
      // 
      this.btnCancel.TabIndex = 1;
      // 
      // pnMain
      // 
      this.pnMain.Appearance.BackColor = System.Drawing.SystemColors.Control;
      this.pnMain.Appearance.Options.UseBackColor = true;
      this.pnMain.Controls.Add(this.grpLayout);
      this.pnMain.Controls.Add(this.grpItem);      
      this.pnMain.TabIndex = 2;
      // 
      // btnRun
      // 
      this.btnRun.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      this.btnRun.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnRun.Location = new System.Drawing.Point(355, 9);
      this.btnRun.Name = "btnRun";
      this.btnRun.Size = new System.Drawing.Size(75, 23);
      this.btnRun.TabIndex = 0;
      this.btnRun.Text = "PLMBTNSTANDARDREPORTSFORM.RUN";
      // 
      // grpItem
      // 
      this.grpItem.Controls.Add(this.lblItemRevision);
      this.grpItem.Controls.Add(this.lblItemDescription);
      this.grpItem.Controls.Add(this.lblItemID);
      this.grpItem.Controls.Add(this.lblRevision);
      this.grpItem.Controls.Add(this.lblDescription);
      this.grpItem.Controls.Add(this.lblID);
      this.grpItem.Dock = System.Windows.Forms.DockStyle.Top;
      this.grpItem.Location = new System.Drawing.Point(2, 2);
      this.grpItem.Name = "grpItem";
      this.grpItem.ShowCaption = false;
      this.grpItem.Size = new System.Drawing.Size(538, 61);
      this.grpItem.TabIndex = 0;
      // 
      // lblItemRevision
      // 
      this.lblItemRevision.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.lblItemRevision.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
      this.lblItemRevision.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.objectInfoBindingSource, "Revision", true));
      this.lblItemRevision.Location = new System.Drawing.Point(372, 3);
      this.lblItemRevision.Name = "lblItemRevision";
      this.lblItemRevision.Size = new System.Drawing.Size(160, 13);
      this.lblItemRevision.TabIndex = 3;
      this.lblItemRevision.Text = "<Revision>";      
      this.objectInfoBindingSource.DataSource = typeof(JalvoVan.Std.Reports.ObjectInfo);
      // 
      // lblItemDescription
      // 
      this.lblItemDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.lblItemDescription.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
      this.lblItemDescription.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.objectInfoBindingSource, "Description", true));
      this.lblItemDescription.Location = new System.Drawing.Point(112, 26);
      this.lblItemDescription.Name = "lblItemDescription";
      this.lblItemDescription.Size = new System.Drawing.Size(420, 13);
      this.lblItemDescription.TabIndex = 5;
      this.lblItemDescription.Text = "<Description>";
      // 
      // lblItemID
      // 
      this.lblItemID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.lblItemID.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
      this.lblItemID.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.objectInfoBindingSource, "Id", true));
      this.lblItemID.Location = new System.Drawing.Point(112, 3);
      this.lblItemID.Name = "lblItemID";
      this.lblItemID.Size = new System.Drawing.Size(148, 13);
      this.lblItemID.TabIndex = 1;
      this.lblItemID.Text = "<Item ID>";
      // 
      // lblRevision
      // 
      this.lblRevision.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.lblRevision.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
      this.lblRevision.Location = new System.Drawing.Point(266, 3);
      this.lblRevision.Name = "lblRevision";
      this.lblRevision.Size = new System.Drawing.Size(100, 13);
      this.lblRevision.TabIndex = 2;
      this.lblRevision.Text = "PLMLBLSTANDARDREPORTSFORM.REVISION";
      // 
      // lblDescription
      // 
      this.lblDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.lblDescription.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
      this.lblDescription.Location = new System.Drawing.Point(6, 26);
      this.lblDescription.Name = "lblDescription";
      this.lblDescription.Size = new System.Drawing.Size(100, 13);
      this.lblDescription.TabIndex = 4;
      this.lblDescription.Text = "PLMLBLSTANDARDREPORTSFORM.DESCRIPTION";     
      // 
      // lblID
      // 
      this.lblID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.lblID.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
      this.lblID.Location = new System.Drawing.Point(6, 3);
      this.lblID.Name = "lblID";
      this.lblID.Size = new System.Drawing.Size(100, 13);
      this.lblID.TabIndex = 0;
      this.lblID.Text = "PLMLBLSTANDARDREPORTSFORM.ID";
      // 
      // lblLayout
      // 
      this.lblLayout.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
      this.lblLayout.Location = new System.Drawing.Point(6, 4);
      this.lblLayout.Name = "lblLayout";
      this.lblLayout.Size = new System.Drawing.Size(100, 13);
      this.lblLayout.TabIndex = 0;
      this.lblLayout.Text = "PLMLBLSTANDARDREPORTSFORM.LAYOUT";
      // 
      // grpLayout
      // 
      this.grpLayout.Controls.Add(this.chkExcel);
      this.grpLayout.Controls.Add(this.chkHTML);
      this.grpLayout.Controls.Add(this.lblLayout);
      this.grpLayout.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.grpLayout.Location = new System.Drawing.Point(2, 291);
      this.grpLayout.Name = "grpLayout";
      this.grpLayout.ShowCaption = false;
      this.grpLayout.Size = new System.Drawing.Size(538, 21);
      this.grpLayout.TabIndex = 1;
      // 
      // chkExcel
      // 
      this.chkExcel.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.standardReportsBindingSource, "Excel", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));      
      this.chkExcel.Location = new System.Drawing.Point(264, 1);
      this.chkExcel.Name = "chkExcel";
      this.chkExcel.Properties.Caption = "PLMCHKSTANDARDREPORTSFORM.EXCEL";
      this.chkExcel.Size = new System.Drawing.Size(150, 19);
      this.chkExcel.TabIndex = 2;      
      this.standardReportsBindingSource.DataSource = typeof(StandardReportsDataSource);
      // 
      // chkHTML
      // 
      this.chkHTML.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.standardReportsBindingSource, "HTML", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));      
      this.chkHTML.Location = new System.Drawing.Point(110, 1);
      this.chkHTML.Name = "chkHTML";
      this.chkHTML.Properties.Caption = "PLMCHKSTANDARDREPORTSFORM.HTML";
      this.chkHTML.Size = new System.Drawing.Size(150, 19);
      this.chkHTML.TabIndex = 1;

      // 
      // StandardReportForm
      // 
      this.AcceptButton = this.btnRun;
      this.Appearance.BackColor = System.Drawing.SystemColors.Control;
      this.Appearance.Options.UseBackColor = true;
      this.Appearance.Options.UseFont = true;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(604, 435);      
      this.Name = "StandardReportForm";
      this.Text = "StandardReportForm";
      ((System.ComponentModel.ISupportInitialize)(this.pnScreenInstructions)).EndInit();
      this.pnScreenInstructions.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pnButtonContainer)).EndInit();
      this.pnButtonContainer.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pnIcon)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pnMain)).EndInit();
      this.pnMain.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pbImage)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.grpItem)).EndInit();
      this.grpItem.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.objectInfoBindingSource)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.grpLayout)).EndInit();
      this.grpLayout.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.chkExcel.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.standardReportsBindingSource)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkHTML.Properties)).EndInit();
      this.ResumeLayout(false);
    }
    #endregion    
  }
}
