/*
 * Shows the option form for the item related information report, where the user ticks classes in a
 * check list bound to the "Classes" member of the report data source. Rows whose Enabled value is
 * false get a disabled check box, are greyed by a format condition on the hidden Enabled column,
 * and cannot be edited. Select All and Deselect All change the data source and then refresh the
 * binding. DoDataBindings must run first, because until then the binding source holds only a type
 * and not a data source instance.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Data;
using DevExpress.XtraTreeList.Nodes;

using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Solutions.Infrastructure;
using JalvoVan.Solutions.PLMDB;
using JalvoVan.Solutions.PLMDB.GUI.Windows;

namespace JalvoVan.Std.Reports.GUI.Windows
{
    internal class ItemRelatedInformationForm : StandardReportForm
    {
        #region Fields

            private LabelControl lblDisplay;
            private TreeList chkLinkClasses;
            private TreeListColumn colChecked;
            private RepositoryItemCheckEdit repositoryItemCheckEdit;
            private TreeListColumn colDescription;
            private BindingSource classInfoBindingSource;
            private TreeListColumn colEnabled;
            private SimpleButton btnDeselectAll;
            private SimpleButton btnSelectAll;
            private System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructores

            /// <summary>
            /// Both constructors only build the designer controls; the list stays empty until
            /// DoDataBindings supplies a data source.
            /// </summary>
            public ItemRelatedInformationForm():base()
            {
                InitializeComponent();
            }
            public ItemRelatedInformationForm(String sHomeDirectory):base(sHomeDirectory)
            {
                InitializeComponent();
            }

        #endregion

        #region Methods

            #region Overrrides

                /// <summary>
                /// The base call comes first so the inherited bindings are in place before this
                /// form's class list is bound to the same data source object.
                /// </summary>
                public override void DoDataBindings(StandardReportsDataSource dataSource)
                {
                    //Binding the grid to data. 
                    // We made two bindings: one is the classInfoBindingSource to bind the grid and the other is to store the DataSource object in the instance level.
                    try
                    {
                        base.DoDataBindings(dataSource);
                        this.classInfoBindingSource.DataSource = dataSource;
                        // DataMember is set after DataSource so that "Classes" is resolved against
                        // the real instance rather than against the design-time type.
                        this.classInfoBindingSource.DataMember = "Classes";
                        // Moves the current item to the first class.
                        this.classInfoBindingSource.Position = 0;
                    }
                    catch(Exception exc) { throw exc; }
                }
                protected override void repositoryItemCheckEdit_CheckedChanged(object sender, EventArgs e)
                {
                    base.repositoryItemCheckEdit_CheckedChanged(sender, e);
                }

            #endregion

            #region Event handlers

                private void chkLinkClasses_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
                {
                    try
                    {
                        // Only cells drawn with a check editor are touched, so the Description
                        // cell keeps its normal drawing.
                        CheckEditViewInfo checkEditViewInfo = e.EditViewInfo as CheckEditViewInfo;
                        if (checkEditViewInfo == null) return;

                        // Convert.ToBoolean turns a null value into false, so a node with no
                        // Enabled value is drawn as disabled.
                        bool bEnabled = Convert.ToBoolean(e.Node.GetValue("Enabled"));
                        // This changes only how the box is drawn; clicks are blocked separately in
                        // ShowingEditor.
                        checkEditViewInfo.CheckInfo.State = bEnabled ? ObjectState.Normal : ObjectState.Disabled;
                    }
                    catch { throw; }
                }
                private void chkLinkClasses_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
                {
                    //Occurs before an editor is shown in the TreeList.
                    try
                    {
                        TreeList chkLinkClasses = sender as TreeList;
                        if (chkLinkClasses == null) return;
                        
                        // The editor is about to open on the focused node, so that node's Enabled
                        // value decides the result; false cancels the editor and the check value
                        // cannot change.
                        bool bEnabled = Convert.ToBoolean(chkLinkClasses.FocusedNode.GetValue("Enabled"));                      
                        e.Cancel = !bEnabled;
                    }
                    catch { throw; }
                }
                private void btnSelectAll_Click(object sender, EventArgs e)
                {
                    SelectAll(true);
                }
                private void btnDeselectAll_Click(object sender, EventArgs e)
                {
                    SelectAll(false);
                }
            #endregion

            #region Developer

                private void SelectAll(bool bSelect)
                {
                    try
                    {
                        // The designer sets DataSource to a Type, so this cast yields null and the
                        // method does nothing until DoDataBindings has stored a data source
                        // instance.
                        ItemRelatedInformationDataSource dataSource = this.classInfoBindingSource.DataSource as ItemRelatedInformationDataSource;
                        if (dataSource == null) return;
                                                
                        dataSource.SelectAll(bSelect);
                        // The data source changes its items directly, so the tree is told to
                        // re-read them; false means only values changed and the column layout is
                        // kept.
                        classInfoBindingSource.ResetBindings(false);
                    }
                    catch { throw; }
                }

            #endregion

        #endregion

        #region Hidden Methods

            #region Windows Form Designer Generated

                /// <summary>
                /// Clean up any resources being used.
                /// </summary>
                protected override void Dispose(bool disposing)
                {
                    // components holds the binding source, so disposing it here releases that
                    // binding along with the form.
                    if (disposing && (components != null))
                    {
                        components.Dispose();
                    }
                    base.Dispose(disposing);
                }
                /// <summary>
                /// Required method for Designer support - do not modify
                /// the contents of this method with the code editor.
                /// </summary>
                private void InitializeComponent()
                {
                    this.components = new System.ComponentModel.Container();
                    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ItemRelatedInformationForm));
                    DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatCondition();
                    this.colEnabled = new DevExpress.XtraTreeList.Columns.TreeListColumn();
                    this.lblDisplay = new DevExpress.XtraEditors.LabelControl();
                    this.chkLinkClasses = new DevExpress.XtraTreeList.TreeList();
                    this.colChecked = new DevExpress.XtraTreeList.Columns.TreeListColumn();
                    this.repositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
                    this.colDescription = new DevExpress.XtraTreeList.Columns.TreeListColumn();
                    this.classInfoBindingSource = new System.Windows.Forms.BindingSource(this.components);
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
                    ((System.ComponentModel.ISupportInitialize)(this.chkLinkClasses)).BeginInit();
                    ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit)).BeginInit();
                    ((System.ComponentModel.ISupportInitialize)(this.classInfoBindingSource)).BeginInit();
                    this.SuspendLayout();
                    // 
                    // lblDescription
                    // 
                    this.lblDescription.Tag = "";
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
                    this.lblInstructionHeader.Text = "PLMLBLITEMRELATEDINFORMATIONREPORT.INSTRUCTIONHEADER";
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
                    this.lblInstructions.Text = "PLMLBLITEMRELATEDINFORMATIONREPORT.INSTRUCTIONS";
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
                    this.pnMain.Controls.Add(this.chkLinkClasses);
                    this.pnMain.Controls.Add(this.lblDisplay);
                    this.pnMain.Controls.SetChildIndex(this.grpItem, 0);
                    this.pnMain.Controls.SetChildIndex(this.lblDisplay, 0);
                    this.pnMain.Controls.SetChildIndex(this.chkLinkClasses, 0);
                    this.pnMain.Controls.SetChildIndex(this.btnSelectAll, 0);
                    this.pnMain.Controls.SetChildIndex(this.btnDeselectAll, 0);
                    // 
                    // colEnabled
                    // 
                    this.colEnabled.Caption = "Enabled";
                    this.colEnabled.FieldName = "Enabled";
                    this.colEnabled.Name = "colEnabled";
                    this.colEnabled.OptionsColumn.AllowEdit = false;
                    this.colEnabled.OptionsColumn.AllowFocus = false;
                    this.colEnabled.OptionsColumn.AllowMove = false;
                    this.colEnabled.OptionsColumn.AllowMoveToCustomizationForm = false;
                    this.colEnabled.OptionsColumn.AllowSize = false;
                    this.colEnabled.OptionsColumn.AllowSort = false;
                    this.colEnabled.OptionsColumn.ReadOnly = true;
                    // 
                    // lblDisplay
                    // 
                    this.lblDisplay.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
                    this.lblDisplay.Location = new System.Drawing.Point(8, 69);
                    this.lblDisplay.Name = "lblDisplay";
                    this.lblDisplay.Size = new System.Drawing.Size(360, 13);
                    this.lblDisplay.TabIndex = 0;
                    this.lblDisplay.Tag = "";
                    this.lblDisplay.Text = "PLMLBLITEMRELATEDINFORMATIONREPORT.DISPLAY";
                    // 
                    // chkLinkClasses
                    // 
                    this.chkLinkClasses.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colChecked,
            this.colDescription,
            this.colEnabled});
                    this.chkLinkClasses.CustomizationFormBounds = new System.Drawing.Rectangle(857, 866, 208, 172);
                    this.chkLinkClasses.DataSource = this.classInfoBindingSource;
                    styleFormatCondition1.Appearance.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
                    styleFormatCondition1.Appearance.Options.UseForeColor = true;
                    styleFormatCondition1.ApplyToRow = true;
                    styleFormatCondition1.Column = this.colEnabled;
                    styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
                    styleFormatCondition1.Value1 = false;
                    this.chkLinkClasses.FormatConditions.AddRange(new DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatCondition[] {
            styleFormatCondition1});
                    this.chkLinkClasses.ImageIndexFieldName = "";
                    this.chkLinkClasses.KeyFieldName = "Id";
                    this.chkLinkClasses.Location = new System.Drawing.Point(8, 88);
                    this.chkLinkClasses.Name = "chkLinkClasses";
                    this.chkLinkClasses.OptionsBehavior.AllowExpandOnDblClick = false;
                    this.chkLinkClasses.OptionsBehavior.KeepSelectedOnClick = false;
                    this.chkLinkClasses.OptionsBehavior.PopulateServiceColumns = true;
                    this.chkLinkClasses.OptionsBehavior.ResizeNodes = false;
                    this.chkLinkClasses.OptionsMenu.EnableColumnMenu = false;
                    this.chkLinkClasses.OptionsMenu.EnableFooterMenu = false;
                    this.chkLinkClasses.OptionsSelection.EnableAppearanceFocusedCell = false;
                    this.chkLinkClasses.OptionsView.ShowButtons = false;
                    this.chkLinkClasses.OptionsView.ShowColumns = false;
                    this.chkLinkClasses.OptionsView.ShowFocusedFrame = false;
                    this.chkLinkClasses.OptionsView.ShowHorzLines = false;
                    this.chkLinkClasses.OptionsView.ShowIndicator = false;
                    this.chkLinkClasses.OptionsView.ShowRoot = false;
                    this.chkLinkClasses.OptionsView.ShowVertLines = false;
                    this.chkLinkClasses.ParentFieldName = "";
                    this.chkLinkClasses.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit});
                    this.chkLinkClasses.Size = new System.Drawing.Size(526, 169);
                    this.chkLinkClasses.TabIndex = 1;
                    this.chkLinkClasses.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.chkLinkClasses_CustomDrawNodeCell);
                    this.chkLinkClasses.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.chkLinkClasses_ShowingEditor);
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
                    // classInfoBindingSource
                    // 
                    this.classInfoBindingSource.DataMember = "Classes";
                    this.classInfoBindingSource.DataSource = typeof(JalvoVan.Std.Reports.ItemRelatedInformationDataSource);
                    // 
                    // btnDeselectAll
                    // 
                    this.btnDeselectAll.Location = new System.Drawing.Point(89, 262);
                    this.btnDeselectAll.Name = "btnDeselectAll";
                    this.btnDeselectAll.Size = new System.Drawing.Size(75, 23);
                    this.btnDeselectAll.TabIndex = 3;
                    this.btnDeselectAll.Text = "PLMBTNSTANDARDREPORTSFORM.DESELECTALL";
                    this.btnDeselectAll.Click += new System.EventHandler(this.btnDeselectAll_Click);
                    // 
                    // btnSelectAll
                    // 
                    this.btnSelectAll.Location = new System.Drawing.Point(8, 262);
                    this.btnSelectAll.Name = "btnSelectAll";
                    this.btnSelectAll.Size = new System.Drawing.Size(75, 23);
                    this.btnSelectAll.TabIndex = 2;
                    this.btnSelectAll.Text = "PLMBTNSTANDARDREPORTSFORM.SELECTALL";
                    this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
                    // 
                    // ItemRelatedInformationForm
                    // 
                    this.Appearance.BackColor = System.Drawing.Color.Transparent;
                    this.Appearance.Font = new System.Drawing.Font("Tahoma", 7.471698F);
                    this.Appearance.Options.UseBackColor = true;
                    this.Appearance.Options.UseFont = true;
                    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                    this.ClientSize = new System.Drawing.Size(604, 435);
                    this.Name = "ItemRelatedInformationForm";
                    this.Text = "PLMFRMITEMRELATEDINFORMATIONREPORT";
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
                    ((System.ComponentModel.ISupportInitialize)(this.chkLinkClasses)).EndInit();
                    ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit)).EndInit();
                    ((System.ComponentModel.ISupportInitialize)(this.classInfoBindingSource)).EndInit();
                    this.ResumeLayout(false);

                }

            #endregion

        #endregion
    }
}
