/*
 * Options form for an items-by-state report. It lets the user set a level count, tick states in a
 * flat checked list and classes in a parent/child checked tree, and toggle summary and LLI flags,
 * all bound to the report's data source. Until DoDataBindings supplies a data source instance, the
 * designer leaves each binding source pointing only at the ItemByStateDataSource type, so the
 * lists have no rows. The select/deselect buttons flip every entry through that data source and
 * then refresh the matching binding source. Check and level edits are forwarded to the base form's
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;


namespace JalvoVan.Std.Reports.GUI.Windows
{
	internal class ItemByStateForm : StandardReportForm
	{
		private DevExpress.XtraEditors.LabelControl lblNumberOfLevels;
		private DevExpress.XtraEditors.SpinEdit editNumberOfLevels;
		/// <summary>
		/// Binds the level count, SummaryMode, LLI and the Run button's Enabled state to the whole
		/// data source object.
		/// </summary>
		private System.Windows.Forms.BindingSource itemByStateBindingSource;
		private DevExpress.XtraEditors.LabelControl lblChildrenState;
		private DevExpress.XtraEditors.LabelControl lblExludeChildrenOfClass;
		private DevExpress.XtraEditors.CheckEdit checkSummeryModeReport;
		/// <summary>
		/// Despite its name, this shows the Classes list as a tree built from Id/ParentId, with
		/// icons chosen by ClassType from classesImageList.
		/// </summary>
		private DevExpress.XtraTreeList.TreeList checkedTreeExludeChildrenOfState;
		/// <summary>
		/// Shows States as a flat list, since ParentFieldName is empty and expand buttons and root
		/// lines are hidden.
		/// </summary>
		private DevExpress.XtraTreeList.TreeList checkedTreeChildrenState;
		private System.Windows.Forms.BindingSource classesBindingSource;
		private System.Windows.Forms.BindingSource statesBindingSource;
		private DevExpress.XtraEditors.SimpleButton btnSelectAllStates;
		private DevExpress.XtraEditors.SimpleButton btnDeselectAllStates;
		private DevExpress.XtraEditors.SimpleButton btnDeselectAllClasses;
		private DevExpress.XtraEditors.SimpleButton btnSelectAllClasses;
		private DevExpress.XtraEditors.CheckEdit chkLLI;
		private DevExpress.XtraTreeList.Columns.TreeListColumn colCheckedStates;
		private DevExpress.XtraTreeList.Columns.TreeListColumn colDescriptionStates;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private DevExpress.XtraTreeList.Columns.TreeListColumn colCheckedClasses;
		private DevExpress.XtraTreeList.Columns.TreeListColumn colDescriptionClasses;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
		private ImageList classesImageList;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Builds the controls only; unlike the other constructor, it passes no home directory to
		/// the base and does not call InitializeImages.
		/// </summary>
		public ItemByStateForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public ItemByStateForm(string sHomeDirectory) : base(sHomeDirectory)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Initialize the images
			InitializeImages(sHomeDirectory, this.classesImageList);
		}

		/// <summary>
		/// Both tree check editors are wired to this override in InitializeComponent; it only
		/// forwards to the base.
		/// </summary>
		override protected void repositoryItemCheckEdit_CheckedChanged(object sender, System.EventArgs e)
		{
			base.repositoryItemCheckEdit_CheckedChanged(sender, e);
		}

		/// <summary>
		/// The level spin editor is wired to this override; range and mask limits come from
		/// InitializeComponent.
		/// </summary>
		override protected void editNumberOfLevels_EditValueChanging(object sender, ChangingEventArgs e)
		{
			base.editNumberOfLevels_EditValueChanging(sender, e);
		}


		private void btnSelectAllStates_Click(object sender, System.EventArgs e)
		{
			SelectAllStates(true);
		}

		private void btnDeselectAllStates_Click(object sender, System.EventArgs e)
		{
			SelectAllStates(false);
		}

		private void btnSelectAllClasses_Click(object sender, System.EventArgs e)
		{
			SelectAllClasses(true);
		}

		private void btnDeselectAllClasses_Click(object sender, System.EventArgs e)
		{
			SelectAllClasses(false);
		}

		private void SelectAllStates(bool bSelect)
		{
			try
			{
				// Before DoDataBindings, DataSource is still a Type, so the cast gives null and
				// the call does nothing.
				ItemByStateDataSource theDataSource = statesBindingSource.DataSource as ItemByStateDataSource;
				if (theDataSource == null)
					return;
				
				theDataSource.SelectAllStates(bSelect);
				// False means no schema change: the bound tree only re-reads the values so the
				// check marks redraw.
				statesBindingSource.ResetBindings(false);
			}
			catch
			{
				throw;
			}
		}

		private void SelectAllClasses(bool bSelect)
		{
			try
			{
				// As with states, this is null until DoDataBindings has run.
				ItemByStateDataSource theDataSource = classesBindingSource.DataSource as ItemByStateDataSource;
				if (theDataSource == null)
					return;
				
				theDataSource.SelectAllClasses(bSelect);
				classesBindingSource.ResetBindings(false);
			}
			catch
			{
				throw;
			}
		}


		public override void DoDataBindings(StandardReportsDataSource dataSource)
		{
			try
			{
				// All three binding sources share one data source; DataMember picks the States or
				// Classes list, and Position 0 focuses the first row.
				base.DoDataBindings(dataSource);
				itemByStateBindingSource.DataSource = dataSource;
				statesBindingSource.DataSource = dataSource;
				statesBindingSource.DataMember = "States";
				statesBindingSource.Position = 0;
				classesBindingSource.DataSource = dataSource;
				classesBindingSource.DataMember = "Classes";
				classesBindingSource.Position = 0;

				// Expand the classes tree
				checkedTreeExludeChildrenOfState.ExpandAll();
			}
			catch (Exception theException)
			{
				throw theException;
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// The container owns the binding sources and image list created with it in
				// InitializeComponent.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ItemByStateForm));
			this.lblNumberOfLevels = new DevExpress.XtraEditors.LabelControl();
			this.editNumberOfLevels = new DevExpress.XtraEditors.SpinEdit();
			this.itemByStateBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.lblChildrenState = new DevExpress.XtraEditors.LabelControl();
			this.lblExludeChildrenOfClass = new DevExpress.XtraEditors.LabelControl();
			this.checkSummeryModeReport = new DevExpress.XtraEditors.CheckEdit();
			this.checkedTreeChildrenState = new DevExpress.XtraTreeList.TreeList();
			this.colCheckedStates = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.colDescriptionStates = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.statesBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.checkedTreeExludeChildrenOfState = new DevExpress.XtraTreeList.TreeList();
			this.colCheckedClasses = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.colDescriptionClasses = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.classesBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.classesImageList = new System.Windows.Forms.ImageList(this.components);
			this.btnSelectAllStates = new DevExpress.XtraEditors.SimpleButton();
			this.btnDeselectAllStates = new DevExpress.XtraEditors.SimpleButton();
			this.btnDeselectAllClasses = new DevExpress.XtraEditors.SimpleButton();
			this.btnSelectAllClasses = new DevExpress.XtraEditors.SimpleButton();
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
			((System.ComponentModel.ISupportInitialize)(this.itemByStateBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkSummeryModeReport.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkedTreeChildrenState)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statesBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkedTreeExludeChildrenOfState)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.classesBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkLLI.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// btnRun
			// 
			this.btnRun.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.itemByStateBindingSource, "Enabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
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
			this.lblInstructionHeader.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.lblInstructionHeader.Text = "PLMLBLITEMSBYSTATEREPORT.INSTRUCTIONHEADER";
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
			this.lblInstructions.Text = "PLMLBLITEMSBYSTATEREPORT.INSTRUCTIONS";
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
			this.pnMain.Controls.Add(this.chkLLI);
			this.pnMain.Controls.Add(this.btnDeselectAllClasses);
			this.pnMain.Controls.Add(this.btnSelectAllClasses);
			this.pnMain.Controls.Add(this.btnDeselectAllStates);
			this.pnMain.Controls.Add(this.btnSelectAllStates);
			this.pnMain.Controls.Add(this.checkedTreeExludeChildrenOfState);
			this.pnMain.Controls.Add(this.checkedTreeChildrenState);
			this.pnMain.Controls.Add(this.checkSummeryModeReport);
			this.pnMain.Controls.Add(this.lblExludeChildrenOfClass);
			this.pnMain.Controls.Add(this.lblChildrenState);
			this.pnMain.Controls.Add(this.lblNumberOfLevels);
			this.pnMain.Controls.Add(this.editNumberOfLevels);
			this.pnMain.Controls.SetChildIndex(this.grpItem, 0);
			this.pnMain.Controls.SetChildIndex(this.editNumberOfLevels, 0);
			this.pnMain.Controls.SetChildIndex(this.lblNumberOfLevels, 0);
			this.pnMain.Controls.SetChildIndex(this.lblChildrenState, 0);
			this.pnMain.Controls.SetChildIndex(this.lblExludeChildrenOfClass, 0);
			this.pnMain.Controls.SetChildIndex(this.checkSummeryModeReport, 0);
			this.pnMain.Controls.SetChildIndex(this.checkedTreeChildrenState, 0);
			this.pnMain.Controls.SetChildIndex(this.checkedTreeExludeChildrenOfState, 0);
			this.pnMain.Controls.SetChildIndex(this.btnSelectAllStates, 0);
			this.pnMain.Controls.SetChildIndex(this.btnDeselectAllStates, 0);
			this.pnMain.Controls.SetChildIndex(this.btnSelectAllClasses, 0);
			this.pnMain.Controls.SetChildIndex(this.btnDeselectAllClasses, 0);
			this.pnMain.Controls.SetChildIndex(this.chkLLI, 0);
			// 
			// lblNumberOfLevels
			// 
			this.lblNumberOfLevels.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			this.lblNumberOfLevels.Location = new System.Drawing.Point(8, 69);
			this.lblNumberOfLevels.Name = "lblNumberOfLevels";
			this.lblNumberOfLevels.Size = new System.Drawing.Size(245, 13);
			this.lblNumberOfLevels.TabIndex = 1;
			this.lblNumberOfLevels.Text = "PLMLBLITEMSBYSTATEREPORT.NUMBEROFLEVELS";
			// 
			// editNumberOfLevels
			// 
			this.editNumberOfLevels.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.itemByStateBindingSource, "NumberOfLevels", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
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
			this.editNumberOfLevels.TabIndex = 2;
			this.editNumberOfLevels.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.editNumberOfLevels_EditValueChanging);
			// 
			// itemByStateBindingSource
			// 
			this.itemByStateBindingSource.DataSource = typeof(JalvoVan.Std.Reports.ItemByStateDataSource);
			// 
			// lblChildrenState
			// 
			this.lblChildrenState.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			this.lblChildrenState.Location = new System.Drawing.Point(8, 88);
			this.lblChildrenState.Name = "lblChildrenState";
			this.lblChildrenState.Size = new System.Drawing.Size(245, 13);
			this.lblChildrenState.TabIndex = 3;
			this.lblChildrenState.Text = "PLMLBLITEMSBYSTATEREPORT.CHILDRENSTATE";
			// 
			// lblExludeChildrenOfClass
			// 
			this.lblExludeChildrenOfClass.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			this.lblExludeChildrenOfClass.Location = new System.Drawing.Point(259, 88);
			this.lblExludeChildrenOfClass.Name = "lblExludeChildrenOfClass";
			this.lblExludeChildrenOfClass.Size = new System.Drawing.Size(275, 13);
			this.lblExludeChildrenOfClass.TabIndex = 7;
			this.lblExludeChildrenOfClass.Text = "PLMLBLITEMSBYSTATEREPORT.EXLUDECHILDRENOFCLASS";
			// 
			// checkSummeryModeReport
			// 
			this.checkSummeryModeReport.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.itemByStateBindingSource, "SummaryMode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.checkSummeryModeReport.Location = new System.Drawing.Point(8, 268);
			this.checkSummeryModeReport.Name = "checkSummeryModeReport";
			this.checkSummeryModeReport.Properties.Caption = "PLMCHKSUMMARYREPORTS.SUMMARYMODE";
			this.checkSummeryModeReport.Size = new System.Drawing.Size(247, 19);
			this.checkSummeryModeReport.TabIndex = 11;
			// 
			// checkedTreeChildrenState
			// 
			this.checkedTreeChildrenState.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colCheckedStates,
            this.colDescriptionStates});
			this.checkedTreeChildrenState.CustomizationFormBounds = new System.Drawing.Rectangle(812, 350, 208, 172);
			this.checkedTreeChildrenState.DataSource = this.statesBindingSource;
			this.checkedTreeChildrenState.ImageIndexFieldName = "";
			this.checkedTreeChildrenState.KeyFieldName = "Id";
			this.checkedTreeChildrenState.Location = new System.Drawing.Point(8, 107);
			this.checkedTreeChildrenState.Name = "checkedTreeChildrenState";
			this.checkedTreeChildrenState.OptionsBehavior.AllowExpandOnDblClick = false;
			this.checkedTreeChildrenState.OptionsBehavior.ResizeNodes = false;
			this.checkedTreeChildrenState.OptionsMenu.EnableColumnMenu = false;
			this.checkedTreeChildrenState.OptionsMenu.EnableFooterMenu = false;
			this.checkedTreeChildrenState.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.checkedTreeChildrenState.OptionsView.ShowButtons = false;
			this.checkedTreeChildrenState.OptionsView.ShowColumns = false;
			this.checkedTreeChildrenState.OptionsView.ShowFocusedFrame = false;
			this.checkedTreeChildrenState.OptionsView.ShowHorzLines = false;
			this.checkedTreeChildrenState.OptionsView.ShowIndicator = false;
			this.checkedTreeChildrenState.OptionsView.ShowRoot = false;
			this.checkedTreeChildrenState.OptionsView.ShowVertLines = false;
			this.checkedTreeChildrenState.ParentFieldName = "";
			this.checkedTreeChildrenState.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
			this.checkedTreeChildrenState.Size = new System.Drawing.Size(248, 106);
			this.checkedTreeChildrenState.TabIndex = 4;
			// 
			// colCheckedStates
			// 
			this.colCheckedStates.Caption = "Checked";
			this.colCheckedStates.ColumnEdit = this.repositoryItemCheckEdit1;
			this.colCheckedStates.FieldName = "Checked";
			this.colCheckedStates.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.colCheckedStates.Name = "colCheckedStates";
			this.colCheckedStates.OptionsColumn.AllowMove = false;
			this.colCheckedStates.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.colCheckedStates.OptionsColumn.AllowSize = false;
			this.colCheckedStates.OptionsColumn.FixedWidth = true;
			this.colCheckedStates.Visible = true;
			this.colCheckedStates.VisibleIndex = 0;
			this.colCheckedStates.Width = 25;
			// 
			// repositoryItemCheckEdit1
			// 
			this.repositoryItemCheckEdit1.AutoHeight = false;
			this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
			this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
			this.repositoryItemCheckEdit1.CheckedChanged += new System.EventHandler(this.repositoryItemCheckEdit_CheckedChanged);
			// 
			// colDescriptionStates
			// 
			this.colDescriptionStates.Caption = "Description";
			this.colDescriptionStates.FieldName = "Description";
			this.colDescriptionStates.Name = "colDescriptionStates";
			this.colDescriptionStates.OptionsColumn.AllowEdit = false;
			this.colDescriptionStates.OptionsColumn.AllowMove = false;
			this.colDescriptionStates.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.colDescriptionStates.OptionsColumn.AllowSort = false;
			this.colDescriptionStates.OptionsColumn.ReadOnly = true;
			this.colDescriptionStates.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Bound;
			this.colDescriptionStates.Visible = true;
			this.colDescriptionStates.VisibleIndex = 1;
			// 
			// statesBindingSource
			// 
			this.statesBindingSource.DataMember = "States";
			this.statesBindingSource.DataSource = typeof(JalvoVan.Std.Reports.ItemByStateDataSource);
			// 
			// checkedTreeExludeChildrenOfState
			// 
			this.checkedTreeExludeChildrenOfState.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colCheckedClasses,
            this.colDescriptionClasses});
			this.checkedTreeExludeChildrenOfState.DataSource = this.classesBindingSource;
			this.checkedTreeExludeChildrenOfState.ImageIndexFieldName = "ClassType";
			this.checkedTreeExludeChildrenOfState.KeyFieldName = "Id";
			this.checkedTreeExludeChildrenOfState.Location = new System.Drawing.Point(259, 107);
			this.checkedTreeExludeChildrenOfState.Name = "checkedTreeExludeChildrenOfState";
			this.checkedTreeExludeChildrenOfState.OptionsBehavior.ResizeNodes = false;
			this.checkedTreeExludeChildrenOfState.OptionsMenu.EnableColumnMenu = false;
			this.checkedTreeExludeChildrenOfState.OptionsMenu.EnableFooterMenu = false;
			this.checkedTreeExludeChildrenOfState.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.checkedTreeExludeChildrenOfState.OptionsView.ShowColumns = false;
			this.checkedTreeExludeChildrenOfState.OptionsView.ShowFocusedFrame = false;
			this.checkedTreeExludeChildrenOfState.OptionsView.ShowHorzLines = false;
			this.checkedTreeExludeChildrenOfState.OptionsView.ShowIndentAsRowStyle = true;
			this.checkedTreeExludeChildrenOfState.OptionsView.ShowIndicator = false;
			this.checkedTreeExludeChildrenOfState.OptionsView.ShowVertLines = false;
			this.checkedTreeExludeChildrenOfState.ParentFieldName = "ParentId";
			this.checkedTreeExludeChildrenOfState.PreviewFieldName = "Name";
			this.checkedTreeExludeChildrenOfState.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit2});
			this.checkedTreeExludeChildrenOfState.SelectImageList = this.classesImageList;
			this.checkedTreeExludeChildrenOfState.Size = new System.Drawing.Size(275, 106);
			this.checkedTreeExludeChildrenOfState.TabIndex = 8;
			// 
			// colCheckedClasses
			// 
			this.colCheckedClasses.Caption = "Check";
			this.colCheckedClasses.ColumnEdit = this.repositoryItemCheckEdit2;
			this.colCheckedClasses.FieldName = "Checked";
			this.colCheckedClasses.MinWidth = 27;
			this.colCheckedClasses.Name = "colCheckedClasses";
			this.colCheckedClasses.OptionsColumn.AllowMove = false;
			this.colCheckedClasses.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.colCheckedClasses.OptionsColumn.AllowSize = false;
			this.colCheckedClasses.OptionsColumn.FixedWidth = true;
			this.colCheckedClasses.Visible = true;
			this.colCheckedClasses.VisibleIndex = 0;
			this.colCheckedClasses.Width = 25;
			// 
			// repositoryItemCheckEdit2
			// 
			this.repositoryItemCheckEdit2.AutoHeight = false;
			this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
			this.repositoryItemCheckEdit2.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
			this.repositoryItemCheckEdit2.CheckedChanged += new System.EventHandler(this.repositoryItemCheckEdit_CheckedChanged);
			// 
			// colDescriptionClasses
			// 
			this.colDescriptionClasses.Caption = "Description";
			this.colDescriptionClasses.FieldName = "Description";
			this.colDescriptionClasses.Name = "colDescriptionClasses";
			this.colDescriptionClasses.OptionsColumn.AllowEdit = false;
			this.colDescriptionClasses.OptionsColumn.AllowFocus = false;
			this.colDescriptionClasses.OptionsColumn.AllowMove = false;
			this.colDescriptionClasses.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.colDescriptionClasses.OptionsColumn.AllowSort = false;
			this.colDescriptionClasses.OptionsColumn.ReadOnly = true;
			this.colDescriptionClasses.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Bound;
			this.colDescriptionClasses.Visible = true;
			this.colDescriptionClasses.VisibleIndex = 1;
			// 
			// classesBindingSource
			// 
			this.classesBindingSource.DataMember = "Classes";
			this.classesBindingSource.DataSource = typeof(JalvoVan.Std.Reports.ItemByStateDataSource);
			// 
			// classesImageList
			// 
			this.classesImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("classesImageList.ImageStream")));
			this.classesImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.classesImageList.Images.SetKeyName(0, "");
			this.classesImageList.Images.SetKeyName(1, "");
			this.classesImageList.Images.SetKeyName(2, "");
			this.classesImageList.Images.SetKeyName(3, "");
			// 
			// btnSelectAllStates
			// 
			this.btnSelectAllStates.Location = new System.Drawing.Point(9, 219);
			this.btnSelectAllStates.Name = "btnSelectAllStates";
			this.btnSelectAllStates.Size = new System.Drawing.Size(75, 23);
			this.btnSelectAllStates.TabIndex = 5;
			this.btnSelectAllStates.Text = "PLMBTNSTANDARDREPORTSFORM.SELECTALL";
			this.btnSelectAllStates.Click += new System.EventHandler(this.btnSelectAllStates_Click);
			// 
			// btnDeselectAllStates
			// 
			this.btnDeselectAllStates.Location = new System.Drawing.Point(90, 219);
			this.btnDeselectAllStates.Name = "btnDeselectAllStates";
			this.btnDeselectAllStates.Size = new System.Drawing.Size(75, 23);
			this.btnDeselectAllStates.TabIndex = 6;
			this.btnDeselectAllStates.Text = "PLMBTNSTANDARDREPORTSFORM.DESELECTALL";
			this.btnDeselectAllStates.Click += new System.EventHandler(this.btnDeselectAllStates_Click);
			// 
			// btnDeselectAllClasses
			// 
			this.btnDeselectAllClasses.Location = new System.Drawing.Point(341, 219);
			this.btnDeselectAllClasses.Name = "btnDeselectAllClasses";
			this.btnDeselectAllClasses.Size = new System.Drawing.Size(75, 23);
			this.btnDeselectAllClasses.TabIndex = 10;
			this.btnDeselectAllClasses.Text = "PLMBTNSTANDARDREPORTSFORM.DESELECTALL";
			this.btnDeselectAllClasses.Click += new System.EventHandler(this.btnDeselectAllClasses_Click);
			// 
			// btnSelectAllClasses
			// 
			this.btnSelectAllClasses.Location = new System.Drawing.Point(260, 219);
			this.btnSelectAllClasses.Name = "btnSelectAllClasses";
			this.btnSelectAllClasses.Size = new System.Drawing.Size(75, 23);
			this.btnSelectAllClasses.TabIndex = 9;
			this.btnSelectAllClasses.Text = "PLMBTNSTANDARDREPORTSFORM.SELECTALL";
			this.btnSelectAllClasses.Click += new System.EventHandler(this.btnSelectAllClasses_Click);
			// 
			// chkLLI
			// 
			this.chkLLI.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.itemByStateBindingSource, "LLI", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkLLI.Location = new System.Drawing.Point(8, 246);
			this.chkLLI.Name = "chkLLI";
			this.chkLLI.Properties.Caption = "PLMCHKSUMMARYREPORTS.LLI";
			this.chkLLI.Size = new System.Drawing.Size(247, 19);
			this.chkLLI.TabIndex = 12;
			// 
			// ItemByStateForm
			// 
			this.Appearance.BackColor = System.Drawing.SystemColors.Control;
			this.Appearance.Options.UseBackColor = true;
			this.Appearance.Options.UseFont = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(604, 435);
			this.Name = "ItemByStateForm";
			this.Text = "PLMFRMITEMSBYSTATEREPORT";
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
			((System.ComponentModel.ISupportInitialize)(this.itemByStateBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkSummeryModeReport.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkedTreeChildrenState)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statesBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkedTreeExludeChildrenOfState)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.classesBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkLLI.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
