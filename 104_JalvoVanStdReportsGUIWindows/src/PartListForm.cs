/*
 * Adds part list options to the standard report form: a checkbox to include a drawing list, a
 * checkbox for only the latest revision, and a tree list of drawing states with a checkbox column.
 * The two checkboxes bind to IncludeDrawingList and ShowOnlyLatestRevision, and the tree binds to
 * the States collection of whatever data source DoDataBindings supplies. Checking the drawing list
 * option enables the state list, its label and the revision checkbox, and unchecking it disables
 * them.
 */
namespace JalvoVan.Std.Reports.GUI.Windows
{
    using DevExpress.XtraEditors;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using System;

    internal class PartListForm : StandardReportForm
    {
        private CheckEdit chkIncludeDrawingList;
        private CheckEdit chkShowOnlyLatestRevision;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.BindingSource partListDataSourceBindingSource;
        private System.Windows.Forms.BindingSource statesBindingSource;
        private LabelControl lblDrawingStates;
        private TreeList chkDrawingStates;
        private TreeListColumn colChecked;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit;
        private TreeListColumn colDescription;

        public PartListForm()
        {
            this.InitializeComponent();
        }

        public PartListForm(string sHomeDirectory) : base(sHomeDirectory)
        {
            this.InitializeComponent();
            // Applies the checkbox's starting value here, because the CheckedChanged handler only
            // runs on later changes.
            EnableDrawingList(chkIncludeDrawingList);
        }

        protected override void repositoryItemCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            base.repositoryItemCheckEdit_CheckedChanged(sender, e);
        }

        private void chkIncludeDrawingList_CheckedChanged(object sender, EventArgs e)
        {
            var checkbox = sender as CheckEdit;
            EnableDrawingList(checkbox);

        }

        public override void DoDataBindings(StandardReportsDataSource dataSource)
        {
            try
            {
                base.DoDataBindings(dataSource);
                this.partListDataSourceBindingSource.DataSource = dataSource;
                //it is important to fill both [States]
                this.statesBindingSource.DataSource = dataSource;
                // DataMember names the States collection so the tree lists state rows, and
                // Position 0 makes the first state current.
                this.statesBindingSource.DataMember = "States";
                this.statesBindingSource.Position = 0;



            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        private void EnableDrawingList(CheckEdit chkIncludeDrawingList)
        {
            try
            {

                // The chained assignment gives all three controls the checkbox's Checked value.
                this.lblDrawingStates.Enabled=this.chkDrawingStates.Enabled = this.chkShowOnlyLatestRevision.Enabled = chkIncludeDrawingList.Checked;
            }
            catch (Exception ex)
            {
                throw ex;
            }
           
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// In the state tree, colChecked edits each state's Checked field through
        /// repositoryItemCheckEdit, colDescription shows Description read-only, and rows are keyed
        /// by Id.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(PartListForm));
            this.chkIncludeDrawingList = new CheckEdit();
            this.partListDataSourceBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.chkShowOnlyLatestRevision = new CheckEdit();
            this.lblDrawingStates = new LabelControl();
            this.statesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.chkDrawingStates = new TreeList();
            this.colChecked = new TreeListColumn();
            this.repositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDescription = new TreeListColumn();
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
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeDrawingList.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.partListDataSourceBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowOnlyLatestRevision.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statesBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDrawingStates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit)).BeginInit();
            base.SuspendLayout();
            this.lblID.Size = new System.Drawing.Size(100, 14);
            this.pnScreenInstructions.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnScreenInstructions.Appearance.ForeColor = System.Drawing.Color.Transparent;
            this.pnScreenInstructions.Appearance.Image = (System.Drawing.Image)resources.GetObject("pnScreenInstructions.Appearance.Image");
            this.pnScreenInstructions.Appearance.Options.UseBackColor = true;
            this.pnScreenInstructions.Appearance.Options.UseForeColor = true;
            this.pnScreenInstructions.Appearance.Options.UseImage = true;
            this.pnScreenInstructions.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.pnScreenInstructions.LookAndFeel.UseDefaultLookAndFeel = false;
            this.lblInstructionHeader.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lblInstructionHeader.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblInstructionHeader.Appearance.Options.UseBackColor = true;
            this.lblInstructionHeader.Appearance.Options.UseFont = true;
            this.lblInstructionHeader.Appearance.Options.UseTextOptions = true;
            this.lblInstructionHeader.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.lblInstructionHeader.Text = "PLMLBLPARTLISTREPORT.INSTRUCTIONHEADER";
            this.lblInstructions.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lblInstructions.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblInstructions.Appearance.Options.UseBackColor = true;
            this.lblInstructions.Appearance.Options.UseFont = true;
            this.lblInstructions.Appearance.Options.UseTextOptions = true;
            this.lblInstructions.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lblInstructions.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.lblInstructions.Text = "PLMLBLPARTLISTREPORT.INSTRUCTIONS";
            this.btnHelp.Appearance.Options.UseFont = true;
            this.pnMain.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.pnMain.Appearance.Options.UseBackColor = true;
            this.pnMain.Controls.Add(this.chkDrawingStates);
            this.pnMain.Controls.Add(this.lblDrawingStates);
            this.pnMain.Controls.Add(this.chkShowOnlyLatestRevision);
            this.pnMain.Controls.Add(this.chkIncludeDrawingList);
            this.pnMain.Controls.SetChildIndex(this.grpItem, 0);
            this.pnMain.Controls.SetChildIndex(this.chkIncludeDrawingList, 0);
            this.pnMain.Controls.SetChildIndex(this.chkShowOnlyLatestRevision, 0);
            this.pnMain.Controls.SetChildIndex(this.lblDrawingStates, 0);
            this.pnMain.Controls.SetChildIndex(this.chkDrawingStates, 0);
            this.chkIncludeDrawingList.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.partListDataSourceBindingSource, "IncludeDrawingList", true));
            this.chkIncludeDrawingList.Location = new System.Drawing.Point(5, 69);
            this.chkIncludeDrawingList.Name = "chkIncludeDrawingList";
            this.chkIncludeDrawingList.Properties.Caption = "PLMCHKPARTLISTREPORT.INCLUDEDRAWINGLIST";
            this.chkIncludeDrawingList.Size = new System.Drawing.Size(529, 19);
            this.chkIncludeDrawingList.TabIndex = 0;
            this.chkIncludeDrawingList.CheckedChanged += new EventHandler(chkIncludeDrawingList_CheckedChanged);
            // 
            // partListDataSourceBindingSource
            // 
            this.partListDataSourceBindingSource.DataSource = typeof(PartListDataSource);
            
            this.chkShowOnlyLatestRevision.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.partListDataSourceBindingSource, "ShowOnlyLatestRevision", true));
            this.chkShowOnlyLatestRevision.Location = new System.Drawing.Point(114, 261);
            this.chkShowOnlyLatestRevision.Name = "chkShowOnlyLatestRevision";
            this.chkShowOnlyLatestRevision.Properties.Caption = "PLMCHKPARTLISTREPORT.SHOWONLYLATESTREVISION";
            this.chkShowOnlyLatestRevision.Size = new System.Drawing.Size(420, 19);
            this.chkShowOnlyLatestRevision.TabIndex = 3;

            this.lblDrawingStates.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblDrawingStates.Location = new System.Drawing.Point(116, 94);
            this.lblDrawingStates.Name = "lblDrawingStates";
            this.lblDrawingStates.Size = new System.Drawing.Size(146, 14);
            this.lblDrawingStates.TabIndex = 1;
            this.lblDrawingStates.Text = "PLMLBLPARTLISTREPORT.DRAWINGSTATE";
            // 
            // statesBindingSource
            // 
            this.statesBindingSource.DataMember = "States";
            this.statesBindingSource.DataSource = typeof(PartListDataSource);
            // 
            // chkDrawingStates
            // 
            this.chkDrawingStates.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colChecked,
            this.colDescription});
            this.chkDrawingStates.CustomizationFormBounds = new System.Drawing.Rectangle(857, 694, 208, 172);
            this.chkDrawingStates.DataSource = this.statesBindingSource;
            this.chkDrawingStates.Font = new System.Drawing.Font("Tahoma", 7.471698F);
            this.chkDrawingStates.ImageIndexFieldName = "";
            this.chkDrawingStates.KeyFieldName = "Id";
            this.chkDrawingStates.Location = new System.Drawing.Point(268, 94);
            this.chkDrawingStates.Name = "chkDrawingStates";
            this.chkDrawingStates.OptionsBehavior.AllowExpandOnDblClick = false;
            this.chkDrawingStates.OptionsBehavior.PopulateServiceColumns = true;
            this.chkDrawingStates.OptionsBehavior.ResizeNodes = false;
            this.chkDrawingStates.OptionsMenu.EnableColumnMenu = false;
            this.chkDrawingStates.OptionsMenu.EnableFooterMenu = false;
            this.chkDrawingStates.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.chkDrawingStates.OptionsView.ShowButtons = false;
            this.chkDrawingStates.OptionsView.ShowColumns = false;
            this.chkDrawingStates.OptionsView.ShowFocusedFrame = false;
            this.chkDrawingStates.OptionsView.ShowHorzLines = false;
            this.chkDrawingStates.OptionsView.ShowIndicator = false;
            this.chkDrawingStates.OptionsView.ShowRoot = false;
            this.chkDrawingStates.OptionsView.ShowVertLines = false;
            this.chkDrawingStates.ParentFieldName = "";
            this.chkDrawingStates.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit});
            this.chkDrawingStates.Size = new System.Drawing.Size(266, 161);
            this.chkDrawingStates.TabIndex = 2;
            // 
            // colChecked
            // 
            this.colChecked.ColumnEdit = this.repositoryItemCheckEdit;
            this.colChecked.FieldName = "Checked";
            this.colChecked.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colChecked.Name = "colChecked";
            this.colChecked.OptionsColumn.AllowMove = false;
            this.colChecked.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.colChecked.OptionsColumn.AllowSize = false;
            this.colChecked.OptionsColumn.FixedWidth = true;
            this.colChecked.Visible = true;
            this.colChecked.VisibleIndex = 0;
            this.colChecked.Width = 25;
            // 
            // repositoryItemCheckEdit
            // 
            this.repositoryItemCheckEdit.Caption = "";
            this.repositoryItemCheckEdit.Name = "repositoryItemCheckEdit";
            this.repositoryItemCheckEdit.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit.CheckedChanged += new System.EventHandler(this.repositoryItemCheckEdit_CheckedChanged);
            // 
            // colDescription
            // 
            this.colDescription.Caption = "Description";
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            this.colDescription.OptionsColumn.AllowMove = false;
            this.colDescription.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.colDescription.OptionsColumn.AllowSort = false;
            this.colDescription.OptionsColumn.ReadOnly = true;
            this.colDescription.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Bound;
            this.colDescription.Visible = true;
            this.colDescription.VisibleIndex = 1;
            this.colDescription.Width = 76;
            // 
            // PartListForm
            // 
            this.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(604, 435);
            this.Name = "PartListForm";
            this.Text = "PLMFRMPARTLISTREPORT";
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
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeDrawingList.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.partListDataSourceBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowOnlyLatestRevision.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statesBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDrawingStates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit)).EndInit();
            base.ResumeLayout(false);

        }
    }
}
