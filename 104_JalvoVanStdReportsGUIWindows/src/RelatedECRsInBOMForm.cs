/*
 * Builds the options form for the related-ECRs-in-BOM report on top of StandardReportForm. It
 * gathers three inputs: a number of levels in a spin edit, and two checklists of ECR process
 * statuses and ECR reasons. Each checklist is a flat TreeList bound through its own BindingSource
 * to the "ProcessStatuses" or "Reasons" member of one shared data source. Until DoDataBindings
 * supplies a live RelatedECRsInBOMDataSource, the binding sources hold only the designer's type,
 * so the select/deselect buttons do nothing. The buttons change the checked flags in the data
 * source and then refresh the matching binding source.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using JalvoVan.Solutions.PLMDB;

namespace JalvoVan.Std.Reports.GUI.Windows
{
    /// <summary>
    /// Summary description for RelatedECRsInBOMForm.
    /// </summary>
    internal class RelatedECRsInBOMForm : StandardReportForm
    {
        private DevExpress.XtraEditors.LabelControl lblNumberOfLevels;
        /// <summary>
        /// Two-way bound to the data source's NumberOfLevels property through
        /// relatedECRsInBOMDataSourceBindingSource, and limited to whole numbers of at most three
        /// digits.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit editNumberOfLevels;
        private DevExpress.XtraEditors.LabelControl lblECRStates;
        private DevExpress.XtraEditors.LabelControl lblECRReasons;
        /// <summary>
        /// Used as a flat checklist rather than a tree: ParentFieldName is empty, and root and
        /// expand buttons are hidden. Column 0 edits the row's Checked field, and column 1 shows
        /// its read-only Description.
        /// </summary>
        private DevExpress.XtraTreeList.TreeList chkECRReasons;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colCheckedReasons;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colDescriptionReasons;
        private DevExpress.XtraTreeList.TreeList chkECRStates;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colCheckedStatuses;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colDescriptionStatuses;
        private BindingSource relatedECRsInBOMDataSourceBindingSource;
        /// <summary>
        /// Points at the "Reasons" member of the data source. Both designer setup and
        /// DoDataBindings set it, so the checklist follows the instance passed in at binding time.
        /// </summary>
        private BindingSource reasonsBindingSource;
        private BindingSource processStatusesBindingSource;
        private DevExpress.XtraEditors.SimpleButton btnDeselectAllReasons;
        private DevExpress.XtraEditors.SimpleButton btnSelectAllReasons;
        private DevExpress.XtraEditors.SimpleButton btnDeselectAllStatuses;
        private DevExpress.XtraEditors.SimpleButton btnSelectAllStatuses;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public RelatedECRsInBOMForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sHomeDirectory"></param>
        public RelatedECRsInBOMForm(string sHomeDirectory)
            : base(sHomeDirectory)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }


        /// <summary>
        /// Performs data source bindings
        /// </summary>
        /// <param name="dataSource">The data source</param>
        public override void DoDataBindings(StandardReportsDataSource dataSource)
        {
            try
            {
                // Runs the base bindings first, so shared controls are bound before this form's
                // own lookups are attached.
                base.DoDataBindings(dataSource);
                
                relatedECRsInBOMDataSourceBindingSource.DataSource = dataSource;

                //Bind lookups
                processStatusesBindingSource.DataSource = dataSource;
                // DataMember is set after DataSource so the list resolves against the live
                // instance rather than the designer's type placeholder. Position 0 puts the
                // current row at the first item.
                processStatusesBindingSource.DataMember = "ProcessStatuses";
                processStatusesBindingSource.Position = 0;

                reasonsBindingSource.DataSource = dataSource;
                reasonsBindingSource.DataMember = "Reasons";
                reasonsBindingSource.Position = 0;


            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
       
        /// <summary>
        /// Both check editors route CheckedChanged here, and it hands the event straight to the
        /// base form's handling.
        /// </summary>
        protected override void repositoryItemCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            base.repositoryItemCheckEdit_CheckedChanged(sender, e);
        }

        /// <summary>
        /// Runs on every spin edit change before the value is committed, so the base form can
        /// inspect or reject it.
        /// </summary>
        protected override void editNumberOfLevels_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            base.editNumberOfLevels_EditValueChanging(sender, e);
        }
        #region Event Handlers
        /// <summary>
        /// Passes true to check every status row and false to clear them, as the deselect handler
        /// below does.
        /// </summary>
        private void btnSelectAllStatuses_Click(object sender, EventArgs e)
        {
            SelectAllStatuses(true);
        }

        private void btnDeselectAllStatuses_Click(object sender, EventArgs e)
        {
            SelectAllStatuses(false);
        }

        private void btnSelectAllReasons_Click(object sender, EventArgs e)
        {
            SelectAllReasons(true);
        }

        private void btnDeselectAllReasons_Click(object sender, EventArgs e)
        {
            SelectAllReasons(false);
        }

        #endregion
        #region Private Functions
        private void SelectAllStatuses(bool bSelect)
        {
            try
            {
                // The cast yields null while DataSource is still the designer's Type object, or
                // when the bound source is a different report type, and then the method returns
                // without changing anything.
                RelatedECRsInBOMDataSource ds = processStatusesBindingSource.DataSource as RelatedECRsInBOMDataSource;
                if (ds == null)
                    return;

                ds.SelectAllStatuses(bSelect);
                // The data source's items change without list notifications reaching the grid.
                // ResetBindings(false) makes the TreeList reread its values, and false tells it
                // that the schema is unchanged.
                processStatusesBindingSource.ResetBindings(false);
            }
            catch
            {
                throw;
            }
        }

        private void SelectAllReasons(bool bSelect)
        {
            try
            {
                // Same guard as for statuses: nothing happens until a RelatedECRsInBOMDataSource
                // instance is bound.
                RelatedECRsInBOMDataSource ds = reasonsBindingSource.DataSource as RelatedECRsInBOMDataSource;
                if (ds == null)
                    return;

                ds.SelectAllReasons(bSelect);
                reasonsBindingSource.ResetBindings(false);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout. The inherited panels are suspended first and resumed last, so the added
        /// controls and bindings are applied as one batch.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RelatedECRsInBOMForm));
            this.lblNumberOfLevels = new DevExpress.XtraEditors.LabelControl();
            this.editNumberOfLevels = new DevExpress.XtraEditors.SpinEdit();
            this.relatedECRsInBOMDataSourceBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.lblECRStates = new DevExpress.XtraEditors.LabelControl();
            this.lblECRReasons = new DevExpress.XtraEditors.LabelControl();
            this.chkECRStates = new DevExpress.XtraTreeList.TreeList();
            this.colCheckedStatuses = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDescriptionStatuses = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.processStatusesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.chkECRReasons = new DevExpress.XtraTreeList.TreeList();
            this.colCheckedReasons = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDescriptionReasons = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.reasonsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.btnDeselectAllReasons = new DevExpress.XtraEditors.SimpleButton();
            this.btnSelectAllReasons = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeselectAllStatuses = new DevExpress.XtraEditors.SimpleButton();
            this.btnSelectAllStatuses = new DevExpress.XtraEditors.SimpleButton();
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
            ((System.ComponentModel.ISupportInitialize)(this.relatedECRsInBOMDataSourceBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkECRStates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.processStatusesBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkECRReasons)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reasonsBindingSource)).BeginInit();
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
            this.lblInstructionHeader.Text = "PLMLBLRELATEDECRSINBOMREPORT.INSTRUCTIONHEADER";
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
            this.lblInstructions.Text = "PLMLBLRELATEDECRSINBOMREPORT.INSTRUCTIONS";
            // 
            // btnHelp
            // 
            this.btnHelp.Appearance.Font = new Font("Microsoft Sans Serif", 7.471698F);
            this.btnHelp.Appearance.Options.UseFont = true;


            // 
            // pnMain
            // 
            this.pnMain.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.pnMain.Appearance.Options.UseBackColor = true;
            this.pnMain.Controls.Add(this.btnDeselectAllReasons);
            this.pnMain.Controls.Add(this.btnSelectAllReasons);
            this.pnMain.Controls.Add(this.btnDeselectAllStatuses);
            this.pnMain.Controls.Add(this.btnSelectAllStatuses);
            this.pnMain.Controls.Add(this.chkECRReasons);
            this.pnMain.Controls.Add(this.chkECRStates);
            this.pnMain.Controls.Add(this.lblECRReasons);
            this.pnMain.Controls.Add(this.lblECRStates);
            this.pnMain.Controls.Add(this.lblNumberOfLevels);
            this.pnMain.Controls.Add(this.editNumberOfLevels);
            this.pnMain.Controls.SetChildIndex(this.grpItem, 0);
            this.pnMain.Controls.SetChildIndex(this.editNumberOfLevels, 0);
            this.pnMain.Controls.SetChildIndex(this.lblNumberOfLevels, 0);
            this.pnMain.Controls.SetChildIndex(this.lblECRStates, 0);
            this.pnMain.Controls.SetChildIndex(this.lblECRReasons, 0);
            this.pnMain.Controls.SetChildIndex(this.chkECRStates, 0);
            this.pnMain.Controls.SetChildIndex(this.chkECRReasons, 0);
            this.pnMain.Controls.SetChildIndex(this.btnSelectAllStatuses, 0);
            this.pnMain.Controls.SetChildIndex(this.btnDeselectAllStatuses, 0);
            this.pnMain.Controls.SetChildIndex(this.btnSelectAllReasons, 0);
            this.pnMain.Controls.SetChildIndex(this.btnDeselectAllReasons, 0);
            // 
            // lblNumberOfLevels
            // 
            this.lblNumberOfLevels.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblNumberOfLevels.Location = new System.Drawing.Point(8, 69);
            this.lblNumberOfLevels.Name = "lblNumberOfLevels";
            this.lblNumberOfLevels.Size = new System.Drawing.Size(245, 13);
            this.lblNumberOfLevels.TabIndex = 0;
            this.lblNumberOfLevels.Text = "PLMLBLRELATEDECRSINBOMREPORT.NUMBEROFLEVELS";
            // 
            // editNumberOfLevels
            //
            this.editNumberOfLevels.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.relatedECRsInBOMDataSourceBindingSource, "NumberOfLevels", true));
            this.editNumberOfLevels.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.editNumberOfLevels.Location = new System.Drawing.Point(259, 66);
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
            //relatedECRsInBOMDataSourceBindingSource
            //
            this.relatedECRsInBOMDataSourceBindingSource.DataSource = typeof(RelatedECRsInBOMDataSource);
            // 
            // lblECRStates
            // 
            this.lblECRStates.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblECRStates.Location = new System.Drawing.Point(8, 88);
            this.lblECRStates.Name = "lblECRStates";
            this.lblECRStates.Size = new System.Drawing.Size(245, 14);
            this.lblECRStates.TabIndex = 2;
            this.lblECRStates.Text = "PLMLBLRELATEDECRSINBOMREPORT.ECRSTATES";
            // 
            // lblECRReasons
            // 
            this.lblECRReasons.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblECRReasons.Location = new System.Drawing.Point(259, 88);
            this.lblECRReasons.Name = "lblECRReasons";
            this.lblECRReasons.Size = new System.Drawing.Size(275, 14);
            this.lblECRReasons.TabIndex = 6;
            this.lblECRReasons.Text = "PLMLBLRELATEDECRSINBOMREPORT.ECRREASONS";
            // 
            // chkECRStates
            // 
            this.chkECRStates.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colCheckedStatuses,
            this.colDescriptionStatuses});
            this.chkECRStates.CustomizationFormBounds = new System.Drawing.Rectangle(857, 866, 208, 172);
            this.chkECRStates.DataSource = this.processStatusesBindingSource;
            this.chkECRStates.Font = new System.Drawing.Font("Tahoma", 7.471698F);
            this.chkECRStates.ImageIndexFieldName = "";
            this.chkECRStates.KeyFieldName = "Id";
            this.chkECRStates.Location = new System.Drawing.Point(8, 108);
            this.chkECRStates.Name = "chkECRStates";
            this.chkECRStates.OptionsBehavior.AllowExpandOnDblClick = false;
            this.chkECRStates.OptionsBehavior.PopulateServiceColumns = true;
            this.chkECRStates.OptionsBehavior.ResizeNodes = false;
            this.chkECRStates.OptionsMenu.EnableColumnMenu = false;
            this.chkECRStates.OptionsMenu.EnableFooterMenu = false;
            this.chkECRStates.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.chkECRStates.OptionsView.ShowButtons = false;
            this.chkECRStates.OptionsView.ShowColumns = false;
            this.chkECRStates.OptionsView.ShowFocusedFrame = false;
            this.chkECRStates.OptionsView.ShowHorzLines = false;
            this.chkECRStates.OptionsView.ShowIndicator = false;
            this.chkECRStates.OptionsView.ShowRoot = false;
            this.chkECRStates.OptionsView.ShowVertLines = false;
            this.chkECRStates.ParentFieldName = "";
            this.chkECRStates.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit});
            this.chkECRStates.Size = new System.Drawing.Size(245, 148);
            this.chkECRStates.TabIndex = 3;
            // 
            // colCheckedStatuses
            // 
            this.colCheckedStatuses.ColumnEdit = this.repositoryItemCheckEdit;
            this.colCheckedStatuses.FieldName = "Checked";
            this.colCheckedStatuses.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colCheckedStatuses.Name = "colCheckedStatuses";
            this.colCheckedStatuses.OptionsColumn.AllowMove = false;
            this.colCheckedStatuses.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.colCheckedStatuses.OptionsColumn.AllowSize = false;
            this.colCheckedStatuses.OptionsColumn.FixedWidth = true;
            this.colCheckedStatuses.Visible = true;
            this.colCheckedStatuses.VisibleIndex = 0;
            this.colCheckedStatuses.Width = 25;
            // 
            // repositoryItemCheckEdit
            // 
            this.repositoryItemCheckEdit.Caption = "";
            this.repositoryItemCheckEdit.Name = "repositoryItemCheckEdit";
            this.repositoryItemCheckEdit.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked; 
            this.repositoryItemCheckEdit.CheckedChanged += new EventHandler(this.repositoryItemCheckEdit_CheckedChanged);
            // 
            // colDescriptionStatuses
            // 
            this.colDescriptionStatuses.Caption = "Description";
            this.colDescriptionStatuses.FieldName = "Description";
            this.colDescriptionStatuses.Name = "colDescriptionStatuses";
            this.colDescriptionStatuses.OptionsColumn.AllowEdit = false;
            this.colDescriptionStatuses.OptionsColumn.AllowMove = false;
            this.colDescriptionStatuses.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.colDescriptionStatuses.OptionsColumn.AllowSort = false;
            this.colDescriptionStatuses.OptionsColumn.ReadOnly = true;
            this.colDescriptionStatuses.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Bound;
            this.colDescriptionStatuses.Visible = true;
            this.colDescriptionStatuses.VisibleIndex = 1;
            this.colDescriptionStatuses.Width = 76;
            // 
            // processStatusesBindingSource
            // 
            this.processStatusesBindingSource.DataMember = "ProcessStatuses";
            this.processStatusesBindingSource.DataSource = typeof(RelatedECRsInBOMDataSource);
            // 
            // chkECRReasons
            // 
            this.chkECRReasons.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colCheckedReasons,
            this.colDescriptionReasons});
            this.chkECRReasons.CustomizationFormBounds = new System.Drawing.Rectangle(857, 866, 208, 172);
            this.chkECRReasons.DataSource = this.reasonsBindingSource;
            this.chkECRReasons.Font = new System.Drawing.Font("Tahoma", 7.471698F);
            this.chkECRReasons.ImageIndexFieldName = "";
            this.chkECRReasons.KeyFieldName = "Id";
            this.chkECRReasons.Location = new System.Drawing.Point(259, 108);
            this.chkECRReasons.Name = "chkECRReasons";
            this.chkECRReasons.OptionsBehavior.AllowExpandOnDblClick = false;
            this.chkECRReasons.OptionsBehavior.PopulateServiceColumns = true;
            this.chkECRReasons.OptionsBehavior.ResizeNodes = false;
            this.chkECRReasons.OptionsMenu.EnableColumnMenu = false;
            this.chkECRReasons.OptionsMenu.EnableFooterMenu = false;
            this.chkECRReasons.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.chkECRReasons.OptionsView.ShowButtons = false;
            this.chkECRReasons.OptionsView.ShowColumns = false;
            this.chkECRReasons.OptionsView.ShowFocusedFrame = false;
            this.chkECRReasons.OptionsView.ShowHorzLines = false;
            this.chkECRReasons.OptionsView.ShowIndicator = false;
            this.chkECRReasons.OptionsView.ShowRoot = false;
            this.chkECRReasons.OptionsView.ShowVertLines = false;
            this.chkECRReasons.ParentFieldName = "";
            this.chkECRReasons.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.chkECRReasons.Size = new System.Drawing.Size(275, 148);
            this.chkECRReasons.TabIndex = 7;
            // 
            // colCheckedReasons
            // 
            this.colCheckedReasons.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colCheckedReasons.FieldName = "Checked";
            this.colCheckedReasons.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colCheckedReasons.Name = "colCheckedReasons";
            this.colCheckedReasons.OptionsColumn.AllowMove = false;
            this.colCheckedReasons.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.colCheckedReasons.OptionsColumn.AllowSize = false;
            this.colCheckedReasons.OptionsColumn.FixedWidth = true;
            this.colCheckedReasons.Visible = true;
            this.colCheckedReasons.VisibleIndex = 0;
            this.colCheckedReasons.Width = 25;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.Caption = "";
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked; 
            this.repositoryItemCheckEdit1.CheckedChanged += new EventHandler(this.repositoryItemCheckEdit_CheckedChanged);
            // 
            // colDescriptionReasons
            // 
            this.colDescriptionReasons.Caption = "Description";
            this.colDescriptionReasons.FieldName = "Description";
            this.colDescriptionReasons.Name = "colDescriptionReasons";
            this.colDescriptionReasons.OptionsColumn.AllowEdit = false;
            this.colDescriptionReasons.OptionsColumn.AllowMove = false;
            this.colDescriptionReasons.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.colDescriptionReasons.OptionsColumn.AllowSort = false;
            this.colDescriptionReasons.OptionsColumn.ReadOnly = true;
            this.colDescriptionReasons.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Bound;
            this.colDescriptionReasons.Visible = true;
            this.colDescriptionReasons.VisibleIndex = 1;
            this.colDescriptionReasons.Width = 76;
            // 
            // reasonsBindingSource
            // 
            this.reasonsBindingSource.DataMember = "Reasons";
            this.reasonsBindingSource.DataSource = typeof(RelatedECRsInBOMDataSource);
            // 
            // btnDeselectAllReasons
            // 
            this.btnDeselectAllReasons.Location = new System.Drawing.Point(341, 262);
            this.btnDeselectAllReasons.Name = "btnDeselectAllReasons";
            this.btnDeselectAllReasons.Size = new System.Drawing.Size(75, 23);
            this.btnDeselectAllReasons.TabIndex = 9;
            this.btnDeselectAllReasons.Text = "PLMBTNSTANDARDREPORTSFORM.DESELECTALL";
            this.btnDeselectAllReasons.Click += new System.EventHandler(this.btnDeselectAllReasons_Click);
            // 
            // btnSelectAllReasons
            // 
            this.btnSelectAllReasons.Location = new System.Drawing.Point(260, 262);
            this.btnSelectAllReasons.Name = "btnSelectAllReasons";
            this.btnSelectAllReasons.Size = new System.Drawing.Size(75, 23);
            this.btnSelectAllReasons.TabIndex = 8;
            this.btnSelectAllReasons.Text = "PLMBTNSTANDARDREPORTSFORM.SELECTALL";
            this.btnSelectAllReasons.Click += new System.EventHandler(this.btnSelectAllReasons_Click);
            // 
            // btnDeselectAllStatuses
            // 
            this.btnDeselectAllStatuses.Location = new System.Drawing.Point(89, 262);
            this.btnDeselectAllStatuses.Name = "btnDeselectAllStatuses";
            this.btnDeselectAllStatuses.Size = new System.Drawing.Size(75, 23);
            this.btnDeselectAllStatuses.TabIndex = 5;
            this.btnDeselectAllStatuses.Text = "PLMBTNSTANDARDREPORTSFORM.DESELECTALL";
            this.btnDeselectAllStatuses.Click += new System.EventHandler(this.btnDeselectAllStatuses_Click);
            // 
            // btnSelectAllStatuses
            // 
            this.btnSelectAllStatuses.Location = new System.Drawing.Point(8, 262);
            this.btnSelectAllStatuses.Name = "btnSelectAllStatuses";
            this.btnSelectAllStatuses.Size = new System.Drawing.Size(75, 23);
            this.btnSelectAllStatuses.TabIndex = 4;
            this.btnSelectAllStatuses.Text = "PLMBTNSTANDARDREPORTSFORM.SELECTALL";
            this.btnSelectAllStatuses.Click += new System.EventHandler(this.btnSelectAllStatuses_Click);
            //
            // this
            //
            this.Appearance.BackColor = Color.Transparent;
            this.Appearance.Font = new Font("Microsoft Sans Serif", 7.471698F);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            // 
            // RelatedECRsInBOMForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(604, 435);
            this.Name = "RelatedECRsInBOMForm";
            this.Text = "PLMFRMRELATEDECRSINBOMREPORT";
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
            ((System.ComponentModel.ISupportInitialize)(this.relatedECRsInBOMDataSourceBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkECRStates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.processStatusesBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkECRReasons)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reasonsBindingSource)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region Dispose

        /// <summary>
        /// Disposes only the components container, which owns the three binding sources, and then
        /// lets the base form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
