/*
 * Form for the standard-items-in-BOM report. The constructors build the controls. DoDataBindings
 * first lets the StandardReportForm base bind its own fields, then points the local binding source
 * at the same data source object. The level, summary-mode and LLI controls, bound in
 * InitializeComponent, then read and write its NumberOfLevels, SummaryMode and LLI members.
 */
using System;
using System.Windows.Forms;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using DevExpress.XtraEditors.Controls;

namespace JalvoVan.Std.Reports.GUI.Windows
{
    internal partial class StandardItemsInBOMForm : StandardReportForm
    {
        #region CLASS METHODS
        public StandardItemsInBOMForm()
        {
            InitializeComponent();
        }
        public StandardItemsInBOMForm(string sHomeDirectory) : base(sHomeDirectory)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only forwards to the base handler; InitializeComponent attaches this method to the spin
        /// editor's EditValueChanging event.
        /// </summary>
        protected override void editNumberOfLevels_EditValueChanging(object sender, ChangingEventArgs e)
        {
            base.editNumberOfLevels_EditValueChanging(sender, e);
        }

        #endregion
        /// <summary>
        /// Connect to form fields to DataSource members
        /// </summary>
        /// <param name="dataSource"></param>
        public override void DoDataBindings(StandardReportsDataSource dataSource)
        {
            try
            {
                base.DoDataBindings(dataSource);

                // Replaces the type set as DataSource in InitializeComponent with the live object.
                // The bindings use OnPropertyChanged, so each edit reaches it as it happens.
                this.standardItemsInBOMBindingSource.DataSource = dataSource;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
