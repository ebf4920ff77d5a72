/*
 * Shows an ECR information report form in which the user ticks kinds of ECR in a check-box list.
 * The tree list chkECRKinds is bound through ECRInfoBindingSource to the "ECRKinds" member of
 * whatever object DoDataBindings receives. The Select All and Deselect All buttons both go through
 * SelectAll, which changes every entry in the data source and then refreshes the list.
 */
using System;

using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using DevExpress.XtraTreeList;

namespace JalvoVan.Std.Reports.GUI.Windows
{
	internal class ECRInformationForm : StandardReportForm
	{
		#region Events region

		private DevExpress.XtraEditors.LabelControl lblDisplay;
		private DevExpress.XtraTreeList.TreeList chkECRKinds;
		private DevExpress.XtraTreeList.Columns.TreeListColumn colChecked;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit;
		private DevExpress.XtraTreeList.Columns.TreeListColumn colDescription;
		protected DevExpress.XtraEditors.LabelControl lblState;
		private System.Windows.Forms.BindingSource ECRInfoBindingSource;
		private DevExpress.XtraEditors.SimpleButton btnDeselectAll;
		private DevExpress.XtraEditors.SimpleButton btnSelectAll;

        private System.ComponentModel.IContainer components = null;

		#endregion

		#region Constructors region

		public ECRInformationForm() : base()
		{
			InitializeComponent();		
		}

		public ECRInformationForm(string sHomeDirectory) : base(sHomeDirectory)
		{
			InitializeComponent();
		}

		#endregion		

		#region Data bindings
		/// <summary>
		/// Do all data bindings (databind).
		/// </summary>
		public override void DoDataBindings(StandardReportsDataSource dataSource)
		{
			try
			{
				base.DoDataBindings(dataSource);

				// Replaces the design-time type set in InitializeComponent with the live object,
				// so the list shows real rows only after this call; position 0 focuses the first
				// row.
				ECRInfoBindingSource.DataSource = dataSource;
				ECRInfoBindingSource.DataMember = "ECRKinds";
				ECRInfoBindingSource.Position = 0;
			}
			catch (Exception exc)
			{
				throw exc;
			}
		}
		#endregion

		#region Events handling
		protected override void repositoryItemCheckEdit_CheckedChanged(object sender, EventArgs e)
		{		
			// base method
			base.repositoryItemCheckEdit_CheckedChanged(sender, e);
		}


		private void btnSelectAll_Click(object sender, EventArgs e)
		{
			SelectAll(true);
		}

		private void btnDeselectAll_Click(object sender, EventArgs e)
		{
			SelectAll(false);
		}

		private void SelectAll(bool bSelect)
		{
			try
			{
				// Before DoDataBindings the DataSource is still the design-time Type, and it may
				// also be a data source of another class, so the cast yields null and the buttons
				// do nothing.
				ECRInformationDataSource d = ECRInfoBindingSource.DataSource as ECRInformationDataSource;
				if (d == null) return;	

				d.SelectAll(bSelect);

				// The data source changed outside the binding, so the list is told to reread every
				// row's values; false keeps the column schema as it is.
				ECRInfoBindingSource.ResetBindings(false);
			}
			catch
			{
				throw;
			}
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ECRInformationForm));
			this.lblDisplay = new DevExpress.XtraEditors.LabelControl();
			this.lblState = new DevExpress.XtraEditors.LabelControl();
			this.chkECRKinds = new DevExpress.XtraTreeList.TreeList();
			this.colChecked = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.repositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.colDescription = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.ECRInfoBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.btnDeselectAll = new DevExpress.XtraEditors.SimpleButton();
			this.btnSelectAll = new DevExpress.XtraEditors.SimpleButton();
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
			((System.ComponentModel.ISupportInitialize)(this.chkECRKinds)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ECRInfoBindingSource)).BeginInit();
			this.SuspendLayout();
			// 
			// grpItem
			// 
			this.grpItem.Controls.Add(this.lblState);
			this.grpItem.Controls.SetChildIndex(this.lblID, 0);
			this.grpItem.Controls.SetChildIndex(this.lblDescription, 0);
			this.grpItem.Controls.SetChildIndex(this.lblRevision, 0);
			this.grpItem.Controls.SetChildIndex(this.lblItemID, 0);
			this.grpItem.Controls.SetChildIndex(this.lblItemDescription, 0);
			this.grpItem.Controls.SetChildIndex(this.lblItemRevision, 0);
			this.grpItem.Controls.SetChildIndex(this.lblState, 0);
			// 
			// lblItemRevision
			// 
			this.lblItemRevision.Visible = false;
			// 
			// lblRevision
			// 
			this.lblRevision.Text = "PLMLBLECRINFORMATIONREPORT.ECRSTATE";
			// 
			// lblDescription
			// 
			this.lblDescription.Tag = "";
			this.lblDescription.Text = "PLMLBLECRINFORMATIONREPORT.DISPLAY";
			// 
			// lblID
			// 
			this.lblID.Text = "PLMLBLECRINFORMATIONREPORT.ECRID";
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
			this.lblInstructionHeader.Text = "PLMLBLECRINFORMATIONREPORT.INSTRUCTIONHEADER";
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
			this.lblInstructions.Text = "PLMLBLECRINFORMATIONREPORT.INSTRUCTIONS";
			// 
			// btnHelp
			// 
			this.btnHelp.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.471698F);
			this.btnHelp.Appearance.Options.UseFont = true;
			// 
			// pnMain
			// 
			this.pnMain.Appearance.BackColor = System.Drawing.SystemColors.Control;
			this.pnMain.Appearance.Options.UseBackColor = true;
			this.pnMain.Controls.Add(this.btnDeselectAll);
			this.pnMain.Controls.Add(this.btnSelectAll);
			this.pnMain.Controls.Add(this.chkECRKinds);
			this.pnMain.Controls.Add(this.lblDisplay);
			this.pnMain.Controls.SetChildIndex(this.grpItem, 0);
			this.pnMain.Controls.SetChildIndex(this.lblDisplay, 0);
			this.pnMain.Controls.SetChildIndex(this.chkECRKinds, 0);
			this.pnMain.Controls.SetChildIndex(this.btnSelectAll, 0);
			this.pnMain.Controls.SetChildIndex(this.btnDeselectAll, 0);
			// 
			// lblDisplay
			// 
			this.lblDisplay.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.lblDisplay.Location = new System.Drawing.Point(8, 69);
			this.lblDisplay.Name = "lblDisplay";
			this.lblDisplay.Size = new System.Drawing.Size(256, 13);
			this.lblDisplay.TabIndex = 0;
			this.lblDisplay.Tag = "";
			this.lblDisplay.Text = "PLMLBLECRINFORMATIONREPORT.DISPLAY";
			// 
			// lblState
			// 
			this.lblState.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lblState.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.lblState.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.objectInfoBindingSource, "State", true));
			this.lblState.Location = new System.Drawing.Point(373, 3);
			this.lblState.Name = "lblState";
			this.lblState.Size = new System.Drawing.Size(160, 13);
			this.lblState.TabIndex = 6;
			this.lblState.Text = "<Revision>";
			// 
			// chkECRKinds
			// 
			this.chkECRKinds.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colChecked,
            this.colDescription});
			this.chkECRKinds.CustomizationFormBounds = new System.Drawing.Rectangle(857, 866, 208, 172);
			this.chkECRKinds.DataSource = this.ECRInfoBindingSource;
			this.chkECRKinds.ImageIndexFieldName = "";
			this.chkECRKinds.KeyFieldName = "Id";
			this.chkECRKinds.Location = new System.Drawing.Point(8, 88);
			this.chkECRKinds.Name = "chkECRKinds";
			this.chkECRKinds.OptionsBehavior.AllowExpandOnDblClick = false;
			this.chkECRKinds.OptionsBehavior.KeepSelectedOnClick = false;
			this.chkECRKinds.OptionsBehavior.PopulateServiceColumns = true;
			this.chkECRKinds.OptionsBehavior.ResizeNodes = false;
			this.chkECRKinds.OptionsMenu.EnableColumnMenu = false;
			this.chkECRKinds.OptionsMenu.EnableFooterMenu = false;
			this.chkECRKinds.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.chkECRKinds.OptionsView.ShowButtons = false;
			this.chkECRKinds.OptionsView.ShowColumns = false;
			this.chkECRKinds.OptionsView.ShowFocusedFrame = false;
			this.chkECRKinds.OptionsView.ShowHorzLines = false;
			this.chkECRKinds.OptionsView.ShowIndicator = false;
			this.chkECRKinds.OptionsView.ShowRoot = false;
			this.chkECRKinds.OptionsView.ShowVertLines = false;
			this.chkECRKinds.ParentFieldName = "";
			this.chkECRKinds.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit});
			this.chkECRKinds.Size = new System.Drawing.Size(526, 169);
			this.chkECRKinds.TabIndex = 1;
			// 
			// colChecked
			// 
			this.colChecked.Caption = "Checked";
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
			// ECRInfoBindingSource
			// 
			this.ECRInfoBindingSource.DataMember = "ECRKinds";
			this.ECRInfoBindingSource.DataSource = typeof(JalvoVan.Std.Reports.ECRInformationDataSource);
			// 
			// btnDeselectAll
			// 
			this.btnDeselectAll.Location = new System.Drawing.Point(89, 263);
			this.btnDeselectAll.Name = "btnDeselectAll";
			this.btnDeselectAll.Size = new System.Drawing.Size(75, 23);
			this.btnDeselectAll.TabIndex = 3;
			this.btnDeselectAll.Text = "PLMBTNSTANDARDREPORTSFORM.DESELECTALL";
			this.btnDeselectAll.Click += new System.EventHandler(this.btnDeselectAll_Click);
			// 
			// btnSelectAll
			// 
			this.btnSelectAll.Location = new System.Drawing.Point(8, 263);
			this.btnSelectAll.Name = "btnSelectAll";
			this.btnSelectAll.Size = new System.Drawing.Size(75, 23);
			this.btnSelectAll.TabIndex = 4;
			this.btnSelectAll.Text = "PLMBTNSTANDARDREPORTSFORM.SELECTALL";
			this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
			// 
			// ECRInformationForm
			// 
			this.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.Appearance.Options.UseBackColor = true;
			this.Appearance.Options.UseFont = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(604, 435);
			this.Name = "ECRInformationForm";
			this.Text = "PLMFRMECRINFORMATIONREPORT";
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
			((System.ComponentModel.ISupportInitialize)(this.chkECRKinds)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ECRInfoBindingSource)).EndInit();
			this.ResumeLayout(false);

        }
		#endregion
	}
}
