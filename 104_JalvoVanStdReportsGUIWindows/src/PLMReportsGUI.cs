/*
 * Exposes three COM-visible report entry points that a host calls with a session and a record
 * list. Each entry point builds a report form rooted at the session's home directory, wraps it in
 * a starter with the language ID "en", and runs it. ItemByStateReportStarter and
 * ItemHistoryStarter put their data object (ItemByState or ItemHistory) on PLMDBHook before
 * calling the inherited Perform, so the hook is in place for the run. For the item-history report,
 * the form binds its filter radio group, date editors and Run button to the data source it is
 * given, and the starter translates the two radio captions. Any exception reaching an entry point
 * is shown through DisplayError and returned as ErrorCodeEnum.Error rather than thrown back to the
 * COM caller.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevExpress.UserSkins;
using DevExpress.Skins;
using DevExpress.LookAndFeel;

namespace JalvoVan.Std.Reports.GUI.Windows
{
    using Interop = JalvoVan.Std.Interop.JalvoVan;

    #region ItemByStateReport
    // *********** ItemByStateReportStarter *************

    internal class ItemByStateReportStarter: StandardReportStarter
    {
        public ItemByStateReportStarter (Form formToOpen, string sLanguageID): base(formToOpen, sLanguageID)
        {
        }

        /// <summary>
        /// Builds the ItemByState hook from this session and record list, then runs the inherited
        /// Perform with it in place; anything thrown by either step goes back to ItemByStateReport,
        /// which turns it into an error code.
        /// </summary>
        public void Perform (Interop.SmApplic.ISmSession smSession, Interop.SmRecList.ISmRecordList smRecListIn)
        {
            try
            {
                // search for the items in the state and filter
                base.PLMDBHook = new ItemByState (smSession, smRecListIn);
                Perform();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
    #endregion

    #region ItemByStateReportUI
    // *********** ItemByStateReportUI *************

    [Guid("F7327272-FE91-4de7-8CFB-2EC0CE91B4C7")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class ItemByStateReportUI : IItemByStateReportUI
    {
        #region constructor
        public ItemByStateReportUI()
            : base()
        {
            // Skin and visual-style setup happens in this constructor, before ItemByStateReport
            // creates any form, so the form picks up the registered skins when its controls are
            // built.
            DevExpress.Skins.SkinManager.EnableFormSkins();
            DevExpress.Skins.SkinManager.Default.RegisterAssembly(typeof(DevExpress.UserSkins.JalvoVanStdUISkins).Assembly);
            Application.EnableVisualStyles();
        }
        #endregion constructor

        #region IItemByStateReportUI members
        /// <summary>
        /// Returns NoError only when the starter's Perform returns without throwing; a failure in
        /// building the form, the starter or the report is shown to the user and returned as Error.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        public Interop.SmartServerHook.ErrorCodeEnum ItemByStateReport (
            Interop.SmApplic.ISmSession smSession, 
            Interop.SmRecList.ISmRecordList smRecListIn)
        {
            ItemByStateReportStarter objStarter = null;

            try
            {
                // Starting report UI
                objStarter = new ItemByStateReportStarter(new ItemByStateForm (smSession.Config.HomeDirectory), "en");
                objStarter.Perform(smSession, smRecListIn);
            }
            catch (Exception ex)
            {
                JalvoVan.Solutions.PLMDB.Utils.DisplayError(smSession, ex);
                return Interop.SmartServerHook.ErrorCodeEnum.Error;
            }

            return Interop.SmartServerHook.ErrorCodeEnum.NoError;
        }

        #endregion
     }
#endregion ItemByStateReportGUI

    #region PPItemHistoryReport

    // *********** ItemHistoryForm *************
    internal class ItemHistoryForm : JalvoVan.Std.Reports.GUI.Windows.StandardReportForm
    {
        #region instance members
        /// <summary>
        /// Holds two items in a fixed order: index 0 shows all history and index 1 filters by date.
        /// SetNLSControlCaptions relies on that order.
        /// </summary>
        private DevExpress.XtraEditors.RadioGroup grpFilter;
        private DevExpress.XtraEditors.LabelControl lblFrom;
        private DevExpress.XtraEditors.LabelControl lblTo;
        /// <summary>
        /// Both date editors are two-way bound to FromValue and ToValue, and their Enabled state
        /// follows FilterEnabled from the data source only.
        /// </summary>
        protected DevExpress.XtraEditors.DateEdit ctlFromValue;
        protected DevExpress.XtraEditors.DateEdit ctlToValue;
        /// <summary>
        /// Starts out typed to ItemHistoryDataSource so the designer bindings can resolve property
        /// names; DoDataBindings later swaps in the live object.
        /// </summary>
        private System.Windows.Forms.BindingSource itemHistoryDataSourceBindingSource;
        private System.ComponentModel.IContainer components = null;
        #endregion instance members

        #region ctor
        /// <summary>
        /// Parameterless form used by the designer; the home-directory overload is the one the
        /// entry point uses.
        /// </summary>
        public ItemHistoryForm()
        {
            InitializeComponent();
        }

        public ItemHistoryForm(String sHomeDirectory)
            : base(sHomeDirectory)
        {
            InitializeComponent();
        }
        #endregion ctor

        #region public methods

        // Populates UI controls with the specified data
        public override void DoDataBindings(StandardReportsDataSource dataSource)
        {
            try
            {
                // Bind controls that are linked to an object
                base.DoDataBindings (dataSource);
                // Assigning the live object makes every binding created in InitializeComponent
                // (FilterIndex, FromValue, ToValue, FilterEnabled, IsInputValid) read from it. The
                // object passed in therefore needs those properties for the bindings to resolve.
                this.itemHistoryDataSourceBindingSource.DataSource = dataSource;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion public methods

        #region public properties

        // Gets radio group choosing all history or history filtered by date
        internal DevExpress.XtraEditors.RadioGroup FilterRadioGroup
        {
            get
            {
                // Exposed so ItemHistoryStarter can replace the item captions with translated
                // text.
                return this.grpFilter;
            }
        }

        #endregion public properties

        #region Protected Methods
        // Clean up any resources being used
        protected override void Dispose(bool disposing)
        {
            // The components container owns the binding source created in InitializeComponent, so
            // disposing it releases that source together with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Protected Methods

        #region Windows Form Designer generated code

        // Required method for Designer support - do not modify
        // the contents of this method with the code editor.
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ItemHistoryForm));
            this.grpFilter = new DevExpress.XtraEditors.RadioGroup();
            this.itemHistoryDataSourceBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.lblFrom = new DevExpress.XtraEditors.LabelControl();
            this.lblTo = new DevExpress.XtraEditors.LabelControl();
            this.ctlFromValue = new DevExpress.XtraEditors.DateEdit();
            this.ctlToValue = new DevExpress.XtraEditors.DateEdit();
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
            ((System.ComponentModel.ISupportInitialize)(this.grpFilter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemHistoryDataSourceBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctlFromValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctlToValue.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnRun
            // 
            this.btnRun.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.itemHistoryDataSourceBindingSource, "IsInputValid", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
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
            this.lblInstructionHeader.Text = "PLMLBLITEMHISTORYREPORT.INSTRUCTIONHEADER";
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
            this.lblInstructions.Text = "PLMLBLITEMHISTORYREPORT.INSTRUCTIONS";
            // 
            // btnHelp
            // 
            this.btnHelp.Appearance.Options.UseFont = true;
            // 
            // pnMain
            // 
            this.pnMain.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.pnMain.Appearance.Options.UseBackColor = true;
            this.pnMain.Controls.Add(this.ctlToValue);
            this.pnMain.Controls.Add(this.ctlFromValue);
            this.pnMain.Controls.Add(this.lblTo);
            this.pnMain.Controls.Add(this.grpFilter);
            this.pnMain.Controls.Add(this.lblFrom);
            this.pnMain.Controls.SetChildIndex(this.lblFrom, 0);
            this.pnMain.Controls.SetChildIndex(this.grpFilter, 0);
            this.pnMain.Controls.SetChildIndex(this.grpItem, 0);
            this.pnMain.Controls.SetChildIndex(this.lblTo, 0);
            this.pnMain.Controls.SetChildIndex(this.ctlFromValue, 0);
            this.pnMain.Controls.SetChildIndex(this.ctlToValue, 0);
            // 
            // grpFilter
            // 
            this.grpFilter.DataBindings.Add(new System.Windows.Forms.Binding("SelectedIndex", this.itemHistoryDataSourceBindingSource, "FilterIndex", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.grpFilter.Location = new System.Drawing.Point(2, 83);
            this.grpFilter.Name = "grpFilter";
            this.grpFilter.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.grpFilter.Properties.Appearance.Options.UseBackColor = true;
            this.grpFilter.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.grpFilter.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "RBTITEMHISTORYREPORT.ALL"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "RBTITEMHISTORYREPORT.FILTER")});
            this.grpFilter.Size = new System.Drawing.Size(535, 48);
            this.grpFilter.TabIndex = 1;
            // 
            // itemHistoryDataSourceBindingSource
            // 
            this.itemHistoryDataSourceBindingSource.DataSource = typeof(ItemHistoryDataSource);
            // 
            // lblFrom
            // 
            this.lblFrom.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblFrom.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.itemHistoryDataSourceBindingSource, "FilterEnabled", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.lblFrom.Location = new System.Drawing.Point(114, 140);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new System.Drawing.Size(79, 13);
            this.lblFrom.TabIndex = 2;
            this.lblFrom.Text = "PLMLBLITEMHISTORYREPORT.FROM";
            // 
            // lblTo
            // 
            this.lblTo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblTo.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.itemHistoryDataSourceBindingSource, "FilterEnabled", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.lblTo.Location = new System.Drawing.Point(114, 168);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(79, 13);
            this.lblTo.TabIndex = 3;
            this.lblTo.Text = "PLMLBLITEMHISTORYREPORT.TO";
            // 
            // ctlFromValue
            // 
            this.ctlFromValue.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.itemHistoryDataSourceBindingSource, "FromValue", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.ctlFromValue.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.itemHistoryDataSourceBindingSource, "FilterEnabled", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.ctlFromValue.EditValue = null;
            this.ctlFromValue.Location = new System.Drawing.Point(199, 137);
            this.ctlFromValue.Name = "ctlFromValue";
            this.ctlFromValue.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ctlFromValue.Properties.DisplayFormat.FormatString = "D";
            this.ctlFromValue.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.ctlFromValue.Properties.Mask.EditMask = "D";
            this.ctlFromValue.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.ctlFromValue.Properties.NullText = " ";
            this.ctlFromValue.Size = new System.Drawing.Size(169, 20);
            this.ctlFromValue.TabIndex = 14;
            // 
            // ctlToValue
            // 
            this.ctlToValue.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.itemHistoryDataSourceBindingSource, "ToValue", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.ctlToValue.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.itemHistoryDataSourceBindingSource, "FilterEnabled", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.ctlToValue.EditValue = null;
            this.ctlToValue.Location = new System.Drawing.Point(199, 165);
            this.ctlToValue.Name = "ctlToValue";
            this.ctlToValue.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ctlToValue.Properties.DisplayFormat.FormatString = "D";
            this.ctlToValue.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.ctlToValue.Properties.Mask.EditMask = "D";
            this.ctlToValue.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.ctlToValue.Properties.NullText = " ";
            this.ctlToValue.Size = new System.Drawing.Size(169, 20);
            this.ctlToValue.TabIndex = 15;
            // 
            // ItemHistoryForm
            // 
            this.AcceptButton = this.btnRun;
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(604, 435);
            this.Name = "ItemHistoryForm";
            this.Text = "PLMFRMITEMHISTORYREPORT";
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
            ((System.ComponentModel.ISupportInitialize)(this.grpFilter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemHistoryDataSourceBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctlFromValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctlToValue.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion Windows Form Designer generated code
    }

    // *********** ItemHistoryStarter *************
    internal class ItemHistoryStarter : StandardReportStarter
    {
        public ItemHistoryStarter(Form formToOpen, string sLanguageID)
            : base(formToOpen, sLanguageID)
        {
        }

        //Binds controls of item history form
        protected override void DoDataBindings()
        {
            // Casts both Gui and PLMDBHook, so it only works after Perform has set PLMDBHook to an
            // ItemHistory and the starter was built with an ItemHistoryForm. Otherwise the cast
            // fails.
            try
            {
                // Bind controls that are linked to an object
                ((ItemHistoryForm)Gui).DoDataBindings(((ItemHistory)this.PLMDBHook).DataSource);  
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// PLMDBHook has to be assigned before the inherited Perform, because DoDataBindings reads
        /// it as an ItemHistory.
        /// </summary>
        public void Perform(Interop.SmApplic.ISmSession smSession, Interop.SmRecList.ISmRecordList smRecListIn)
        {
            try
            {
                // get the history of the item
                base.PLMDBHook = new ItemHistory(smSession, smRecListIn);
                Perform();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public override void SetNLSControlCaptions(Control formControl,  string languaugeId)
        {
            try
            {
                // Base captions are translated first; then the two radio items are handled here,
                // because their text lives in the radio group's item list.
                base.SetNLSControlCaptions(formControl, languaugeId);
                string sNlsField = string.Empty;
                JalvoVan.Solutions.Infrastructure.SmTranslator translator = new JalvoVan.Solutions.Infrastructure.SmTranslator();

                // The item's current Description (the key set in InitializeComponent) is the
                // lookup key. The English text is passed as the default in case no translation is
                // found.
                sNlsField = translator.GetCaption("RBT", "jalvovan.std.NLS.Controls.PLMDB", ((ItemHistoryForm)Gui).FilterRadioGroup.Properties.Items[0].Description, "Show all history", "Controls", LanguageID);
                ((ItemHistoryForm)Gui).FilterRadioGroup.Properties.Items[0].Description = sNlsField;

                sNlsField = translator.GetCaption("RBT", "jalvovan.std.NLS.Controls.PLMDB", ((ItemHistoryForm)Gui).FilterRadioGroup.Properties.Items[1].Description, "Filter history by date:", "Controls", LanguageID);
                ((ItemHistoryForm)Gui).FilterRadioGroup.Properties.Items[1].Description = sNlsField;
            }
            catch (Exception)
            {
                // A bare rethrow keeps the original stack trace of the translation failure.
                throw;
            }
        }
    }

    // *********** ItemHistoryUI *************

    [Guid("8C404A8C-719C-4965-8749-8909690385BC")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class ItemHistoryUI : IItemHistoryUI
    {
		#region "Constructors"
		public ItemHistoryUI()
			: base()
		{
		}
		#endregion "Constructors"
		
        #region public methods
        /// <summary>
        /// Same flow as ItemByStateReport: build the form from the session's home directory, run
        /// the history starter, and map any exception to a displayed error and ErrorCodeEnum.Error.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        public Interop.SmartServerHook.ErrorCodeEnum ItemHistoryReport(
            Interop.SmApplic.ISmSession smSession, 
            Interop.SmRecList.ISmRecordList smRecListIn)
        {
            ItemHistoryStarter objStarter = null;

            try
            {
                // Starting report UI
                objStarter = new ItemHistoryStarter(new ItemHistoryForm(smSession.Config.HomeDirectory), "en");
                objStarter.Perform(smSession, smRecListIn);
            }
            catch (Exception ex)
            {
				JalvoVan.Solutions.PLMDB.Utils.DisplayError(smSession, ex);
                return Interop.SmartServerHook.ErrorCodeEnum.Error;
            }

            return Interop.SmartServerHook.ErrorCodeEnum.NoError;
        }
		#endregion "Public Methods"
    }
    #endregion PPItemHistoryReport

    #region ItemRelatedInformation

    /// <summary>
    /// COM entry point for the related-information report. It follows the same build, run and
    /// error-mapping pattern as the other two UI classes, with ItemRelatedInformationStarter and
    /// ItemRelatedInformationForm.
    /// </summary>
    [Guid("CDC765A4-3BA3-4c9a-B76E-AB11C15037DB")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class ItemRelatedInformationUI : IItemRelatedInformationUI
    {
		#region "Constructors"
		public ItemRelatedInformationUI()
			: base()
		{
		}
		#endregion "Constructors"
		
		#region "Public Methods"
        [System.Runtime.InteropServices.ComVisible(true)]
        public Interop.SmartServerHook.ErrorCodeEnum ItemRelatedInformationReport(
            Interop.SmApplic.ISmSession smSession, 
            Interop.SmRecList.ISmRecordList smRecListIn)
        {
            ItemRelatedInformationStarter objStarter = null;

            try
            {
                // Starting report UI
                objStarter = new ItemRelatedInformationStarter(new ItemRelatedInformationForm(smSession.Config.HomeDirectory), "en");
                objStarter.Perform(smSession, smRecListIn);
            }
            catch (Exception ex)
            {
				// Shows the failure to the user before returning Error, so the host receives only
				// the code and not the exception.
				JalvoVan.Solutions.PLMDB.Utils.DisplayError(smSession, ex);
                return Interop.SmartServerHook.ErrorCodeEnum.Error;
            }

            return Interop.SmartServerHook.ErrorCodeEnum.NoError;
        }
		#endregion "Public Methods"
    }
    #endregion ItemRelatedInformation 
}
