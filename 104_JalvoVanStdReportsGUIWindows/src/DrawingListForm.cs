/*
 * Collects the drawing list report's options: a spin editor for the number of levels, a check box
 * for showing only the latest revision, and a checklist of drawing states. InitializeComponent
 * binds these controls to two BindingSource objects whose design-time type is
 * DrawingListDataSource. DoDataBindings then points both sources at the live data object, and the
 * starter calls it before the form is shown.
 */
using DevExpress.XtraEditors.Controls;
using JalvoVan.Solutions.PLMDB;
using System;
using System.Windows.Forms;


namespace JalvoVan.Std.Reports.GUI.Windows
{

    internal class DrawingListForm : StandardReportForm
    {
        private DevExpress.XtraEditors.LabelControl lblNumberOfLevels;
        private DevExpress.XtraEditors.SpinEdit editNumberOfLevels;
        private DevExpress.XtraEditors.LabelControl lblDrawingStates;
        private DevExpress.XtraEditors.CheckEdit chkShowOnlyLatestRevision;
        private BindingSource drawingListDataSourceBindingSource;
        /// <summary>
        /// A TreeList with no parent field, root lines or expand buttons, so the States rows show
        /// as a flat list: a check column bound to Checked and a read-only Description column.
        /// </summary>
        private DevExpress.XtraTreeList.TreeList chkDrawingStates;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colChecked;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colDescription;
        private BindingSource statesBindingSource;
        /// <summary>
        /// Owns both BindingSource objects, which are created with it, so Dispose releases them
        /// too.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public DrawingListForm()
        {
            InitializeComponent();
        }

        public DrawingListForm(string sHomeDirectory)
            : base(sHomeDirectory)
        {
            this.InitializeComponent();
        }

        #region overrides

        protected override void repositoryItemCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            base.repositoryItemCheckEdit_CheckedChanged(sender, e);

        }

        protected override void editNumberOfLevels_EditValueChanging(object sender, ChangingEventArgs e)
        {

            base.editNumberOfLevels_EditValueChanging(sender, e);

        }


        #endregion //overrides


        #region Handlers

        /// <summary>
        /// Occurs when the check box is clicked. Sets the parameters of the item which is binded to the data.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkDrawingStates_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            DevExpress.XtraEditors.CheckedListBoxControl checkedListBoxControl1 =
                sender as DevExpress.XtraEditors.CheckedListBoxControl;
            checkedListBoxControl1.SetItemValue(e.State, e.Index);
        }
        #endregion


        #region Public Methods

        public override void DoDataBindings(StandardReportsDataSource dataSource)
        {
            try
            {
                base.DoDataBindings(dataSource);
                // The NumberOfLevels and ShowOnlyLatestRevision bindings now resolve against this
                // object instead of the design-time type.
                drawingListDataSourceBindingSource.DataSource = dataSource;
                //
                // Cust states
                //
                statesBindingSource.DataSource = dataSource;
                // The states checklist reads the States list of the same object, and the current
                // row is reset to the first.
                statesBindingSource.DataMember = "States";
                statesBindingSource.Position = 0;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
        #endregion


        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion


        #region Components

        /// <summary>
        /// Also begins and ends initialisation of the panels and group inherited from
        /// StandardReportForm. Each SetChildIndex(…, 0) call brings a control to the front, so the
        /// states list, set last, ends topmost. The level editor takes whole numbers up to 999.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DrawingListForm));
            this.lblNumberOfLevels = new DevExpress.XtraEditors.LabelControl();
            this.editNumberOfLevels = new DevExpress.XtraEditors.SpinEdit();
            this.drawingListDataSourceBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.lblDrawingStates = new DevExpress.XtraEditors.LabelControl();
            this.chkShowOnlyLatestRevision = new DevExpress.XtraEditors.CheckEdit();
            this.chkDrawingStates = new DevExpress.XtraTreeList.TreeList();
            this.colChecked = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDescription = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.statesBindingSource = new System.Windows.Forms.BindingSource(this.components);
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
            ((System.ComponentModel.ISupportInitialize)(this.drawingListDataSourceBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowOnlyLatestRevision.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDrawingStates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statesBindingSource)).BeginInit();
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
            this.lblInstructionHeader.Text = "PLMLBLDRAWINGLISTREPORT.INSTRUCTIONHEADER";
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
            this.lblInstructions.Text = "PLMLBLDRAWINGLISTREPORT.INSTRUCTIONS";
            // 
            // btnHelp
            // 
            this.btnHelp.Appearance.Options.UseFont = true;
            // 
            // pnMain
            // 
            this.pnMain.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.pnMain.Appearance.Options.UseBackColor = true;
            this.pnMain.Controls.Add(this.chkDrawingStates);
            this.pnMain.Controls.Add(this.lblDrawingStates);
            this.pnMain.Controls.Add(this.chkShowOnlyLatestRevision);
            this.pnMain.Controls.Add(this.lblNumberOfLevels);
            this.pnMain.Controls.Add(this.editNumberOfLevels);
            this.pnMain.Controls.SetChildIndex(this.grpItem, 0);
            this.pnMain.Controls.SetChildIndex(this.editNumberOfLevels, 0);
            this.pnMain.Controls.SetChildIndex(this.lblNumberOfLevels, 0);
            this.pnMain.Controls.SetChildIndex(this.chkShowOnlyLatestRevision, 0);
            this.pnMain.Controls.SetChildIndex(this.lblDrawingStates, 0);
            this.pnMain.Controls.SetChildIndex(this.chkDrawingStates, 0);
            // 
            // lblNumberOfLevels
            // 
            this.lblNumberOfLevels.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblNumberOfLevels.Location = new System.Drawing.Point(8, 69);
            this.lblNumberOfLevels.Name = "lblNumberOfLevels";
            this.lblNumberOfLevels.Size = new System.Drawing.Size(200, 13);
            this.lblNumberOfLevels.TabIndex = 3;
            this.lblNumberOfLevels.Text = "PLMLBLDRAWINGLISTREPORT.NUMBEROFLEVELS";
            // 
            // editNumberOfLevels
            // 
            this.editNumberOfLevels.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.drawingListDataSourceBindingSource, "NumberOfLevels", true));
            this.editNumberOfLevels.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.editNumberOfLevels.Location = new System.Drawing.Point(214, 66);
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
            // drawingListDataSourceBindingSource
            // 
			this.drawingListDataSourceBindingSource.DataSource = typeof(DrawingListDataSource);
            // 
            // lblDrawingStates
            // 
            this.lblDrawingStates.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblDrawingStates.Location = new System.Drawing.Point(56, 92);
            this.lblDrawingStates.Name = "lblDrawingStates";
            this.lblDrawingStates.Size = new System.Drawing.Size(146, 14);
            this.lblDrawingStates.TabIndex = 6;
            this.lblDrawingStates.Text = "PLMLBLDRAWINGLISTREPORT.DRAWINGSTATE";
            // 
            // chkShowOnlyLatestRevision
            // 
            this.chkShowOnlyLatestRevision.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.drawingListDataSourceBindingSource, "ShowOnlyLatestRevision", true));
            this.chkShowOnlyLatestRevision.Location = new System.Drawing.Point(54, 264);
            this.chkShowOnlyLatestRevision.Name = "chkShowOnlyLatestRevision";
            this.chkShowOnlyLatestRevision.Properties.Caption = "PLMCHKDRAWINGLISTREPORT.SHOWONLYLATESTREVISION";
            this.chkShowOnlyLatestRevision.Size = new System.Drawing.Size(476, 19);
            this.chkShowOnlyLatestRevision.TabIndex = 5;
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
            this.chkDrawingStates.Location = new System.Drawing.Point(214, 92);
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
            this.chkDrawingStates.Size = new System.Drawing.Size(320, 166);
            this.chkDrawingStates.TabIndex = 7;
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
            // statesBindingSource
            // 
            this.statesBindingSource.DataMember = "States";
			this.statesBindingSource.DataSource = typeof(DrawingListDataSource);
            // 
            // DrawingListForm
            // 
            this.Appearance.BackColor = System.Drawing.SystemColors.Control;
			this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(604, 435);
            this.Name = "DrawingListForm";
            this.Text = "PLMFRMDRAWINGLISTREPORT";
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
            ((System.ComponentModel.ISupportInitialize)(this.drawingListDataSourceBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowOnlyLatestRevision.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDrawingStates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statesBindingSource)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

	}//Class


}//Namespace
