/*
 * Opens report forms through SolutionsFormStarter. DrawingListStarter.Perform(session, records)
 * first stores a new DrawingList hook in PLMDBHook and then runs the inherited Perform. When
 * PLMDB_ShowGUI is raised, the form is bound to the hook's data source before the base handler
 * runs. StandardReportStarter binds a StandardReportForm to a StandardReports hook;
 * DrawingListStarter overrides that step to cast to DrawingListForm and DrawingList instead.
 */
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using System;
using System.Windows.Forms;

namespace JalvoVan.Std.Reports.GUI.Windows
{
    /// <summary>
    /// Base starter for the standard report forms.
    /// </summary>
    internal class StandardReportStarter : JalvoVan.Solutions.PLMDB.GUI.Windows.SolutionsFormStarter
    {
        #region Constructor

        public StandardReportStarter(Form formToOpen, string sLanguageID)
            : base(formToOpen, sLanguageID)
        {
        }
        #endregion

        #region Privates overrides

        /// <summary>
        /// Override the PLMDB_ShowGUI to customize this specific event. Remember to call "base.PLMDB_ShowGUI(sender, e);"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void PLMDB_ShowGUI(object sender, JalvoVan.Solutions.PLMDB.DialogEventArgs e)
        {
            try
            {
                // Binding first means the controls already hold the hook's values when the base
                // handler shows the form.
                DoDataBindings();
                base.PLMDB_ShowGUI(sender, e);
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
        #endregion

        #region Protected methods

        protected override void Perform()
        {
            try
            {
                ReportsProgressFormStarter progresStarter = new ReportsProgressFormStarter(
                    new ReportsProgressForm(PLMDBHook.Session.Config.HomeDirectory), "en", PLMDBHook);

                base.Perform();
            }
            catch
            {
                throw;
            }
        }

        protected virtual void DoDataBindings()
        {
            // Either cast throws InvalidCastException if Gui is not a StandardReportForm or the
            // hook is not a StandardReports.
            try
            {
                ((StandardReportForm)
                base.Gui).DoDataBindings(((StandardReports)base.PLMDBHook).DataSource);
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
        #endregion
    }

	/// <summary>
	/// Starter for the drawing list report form.
	/// </summary>
    internal class DrawingListStarter : StandardReportStarter
    {
		#region Constructor

		public DrawingListStarter(Form formToOpen, string sLanguageID)
            : base(formToOpen, sLanguageID)
		{
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Creates the drawing list hook for the given records and opens the form.
		/// </summary>
		public void Perform(ISmSession smSession, ISmRecordList smRecListIn)
		{
			try
			{
				// The hook must be assigned before Perform, because DoDataBindings later reads
				// PLMDBHook and casts it to DrawingList.
				base.PLMDBHook = new JalvoVan.Std.Reports.DrawingList(smSession, smRecListIn);
				Perform();
			}
			catch (Exception exc)
			{
				throw exc;
			}
		}
		#endregion

		#region Protected methods

		protected override void DoDataBindings()
		{
            // Gui must be a DrawingListForm and PLMDBHook a DrawingList, the hook assigned in
            // Perform(session, records).
            try
            {
                ((Windows.DrawingListForm)
                base.Gui).DoDataBindings(((DrawingList)base.PLMDBHook).DataSource);
            }
            catch (Exception exc)
            {
                throw exc;
            }
		}
		#endregion
	}
}
