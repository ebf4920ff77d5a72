/*
 * Extends the standard report form with a checklist of states, shown as a tree list with a
 * checkbox column and a read-only description. The list binds to statesBindingSource, which points
 * at the TopItemsDataSource type at design time and is rebound to the live data source in
 * DoDataBindings. TopItemsStarter runs the form: it builds a TopItems hook from the session and
 * input records, then starts the shared report flow.
 */
using System;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using JalvoVan.Std.Reports;

namespace JalvoVan.Std.Reports.GUI.Windows
{
	internal class TopItemsForm : StandardReportForm
	{
		private System.Windows.Forms.BindingSource statesBindingSource;
		private DevExpress.XtraTreeList.TreeList chkTopStates;
		private DevExpress.XtraTreeList.Columns.TreeListColumn colChecked;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit;
		private DevExpress.XtraTreeList.Columns.TreeListColumn colDescription;
		private DevExpress.XtraEditors.LabelControl lblTopStates;
		private System.ComponentModel.IContainer components = null;

		#region Windows Form Designer generated code

		/// <summary>
		/// Default constructor
		/// </summary>
		public TopItemsForm() : base()
		{
			// Required for Windows Form Designer support
			InitializeComponent();
		}

		public TopItemsForm(string sHomeDirectory) : base(sHomeDirectory)
		{
			// Required for Windows Form Designer support
			InitializeComponent();
		}

		/// <summary>
		/// The base bindings are set up first. The states binding source is then moved from its
		/// design-time type to the live object, so the tree list shows real States rows. Position 0
		/// focuses the first state.
		/// </summary>
		public override void DoDataBindings(StandardReportsDataSource dataSource)
		{
			try
			{
				base.DoDataBindings(dataSource);
				this.statesBindingSource.DataSource = dataSource;
				this.statesBindingSource.DataMember = "States";
				statesBindingSource.Position = 0;
			}
			catch (Exception error)
			{
				throw error;
			}
		}

		/// <summary>
		/// This override is wired to the checkbox CheckedChanged event in InitializeComponent and
		/// only forwards to the base handler.
		/// </summary>
		protected override void repositoryItemCheckEdit_CheckedChanged(object sender, EventArgs e)
		{
			base.repositoryItemCheckEdit_CheckedChanged(sender, e);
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TopItemsForm));
			this.statesBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.chkTopStates = new DevExpress.XtraTreeList.TreeList();
			this.colChecked = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.repositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.colDescription = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.lblTopStates = new DevExpress.XtraEditors.LabelControl();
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
			((System.ComponentModel.ISupportInitialize)(this.statesBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkTopStates)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit)).BeginInit();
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
			this.lblInstructionHeader.Text = "PLMLBLTOPITEMSREPORT.INSTRUCTIONHEADER";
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
			this.lblInstructions.Text = "PLMLBLTOPITEMSREPORT.INSTRUCTIONS";
			// 
			// btnHelp
			// 
			this.btnHelp.Appearance.Options.UseFont = true;
			// 
			// pnMain
			// 
			this.pnMain.Appearance.BackColor = System.Drawing.SystemColors.Control;
			this.pnMain.Appearance.Options.UseBackColor = true;
			this.pnMain.Controls.Add(this.lblTopStates);
			this.pnMain.Controls.Add(this.chkTopStates);
			this.pnMain.Controls.SetChildIndex(this.grpItem, 0);
			this.pnMain.Controls.SetChildIndex(this.chkTopStates, 0);
			this.pnMain.Controls.SetChildIndex(this.lblTopStates, 0);
			// 
			// statesBindingSource
			// 
			this.statesBindingSource.DataMember = "States";
			this.statesBindingSource.DataSource = typeof(TopItemsDataSource);
			// 
			// chkTopStates
			// 
			this.chkTopStates.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
				this.colChecked,
				this.colDescription});
			this.chkTopStates.CustomizationFormBounds = new System.Drawing.Rectangle(857, 694, 208, 172);
			this.chkTopStates.DataSource = this.statesBindingSource;
			this.chkTopStates.ImageIndexFieldName = "";
			this.chkTopStates.KeyFieldName = "Id";
			this.chkTopStates.Location = new System.Drawing.Point(268, 112);
			this.chkTopStates.Name = "chkTopStates";
			this.chkTopStates.OptionsBehavior.AllowExpandOnDblClick = false;
			this.chkTopStates.OptionsBehavior.PopulateServiceColumns = true;
			this.chkTopStates.OptionsBehavior.ResizeNodes = false;
			this.chkTopStates.OptionsMenu.EnableColumnMenu = false;
			this.chkTopStates.OptionsMenu.EnableFooterMenu = false;
			this.chkTopStates.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.chkTopStates.OptionsView.ShowButtons = false;
			this.chkTopStates.OptionsView.ShowColumns = false;
			this.chkTopStates.OptionsView.ShowFocusedFrame = false;
			this.chkTopStates.OptionsView.ShowHorzLines = false;
			this.chkTopStates.OptionsView.ShowIndicator = false;
			this.chkTopStates.OptionsView.ShowRoot = false;
			this.chkTopStates.OptionsView.ShowVertLines = false;
			this.chkTopStates.ParentFieldName = "";
			this.chkTopStates.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
				this.repositoryItemCheckEdit});
			this.chkTopStates.Size = new System.Drawing.Size(262, 129);
			this.chkTopStates.TabIndex = 2;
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
			// lblTopStates
			// 
			this.lblTopStates.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.lblTopStates.Location = new System.Drawing.Point(8, 112);
			this.lblTopStates.Name = "lblTopStates";
			this.lblTopStates.Size = new System.Drawing.Size(254, 14);
			this.lblTopStates.TabIndex = 3;
			this.lblTopStates.Text = "PLMLBLTOPITEMSREPORT.TOPSTATES";
			// 
			// TopItemsForm
			// 
			this.Appearance.BackColor = System.Drawing.SystemColors.Control;
			this.Appearance.Options.UseBackColor = true;
			this.Appearance.Options.UseFont = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(604, 435);
			this.Name = "TopItemsForm";
			this.Text = "PLMFRMTOPITEMSREPORT";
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
			((System.ComponentModel.ISupportInitialize)(this.statesBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkTopStates)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}

	internal class TopItemsStarter : StandardReportStarter
	{
		#region Constructors

		public TopItemsStarter(System.Windows.Forms.Form formToOpen, string sLanguageID) : base(formToOpen, sLanguageID)
		{
		}

		#endregion

		#region Methods

		/// <summary>
		/// PLMDBHook is assigned before the parameterless Perform is called, so that run uses a
		/// TopItems hook built from this session and record list.
		/// </summary>
		public void Perform(JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmSession smSession, JalvoVan.Std.Interop.JalvoVan.SmRecList.ISmRecordList smRecListIn)
		{
			try
			{
				this.PLMDBHook = new TopItems(smSession, smRecListIn);
								
				this.Perform();
			}
			catch (System.Exception error)
			{
				throw error;
			}
		}

		#endregion
	}
}
