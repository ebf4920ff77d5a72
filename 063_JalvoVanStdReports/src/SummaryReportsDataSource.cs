/*
 * Holds the options shared by summary reports: how many levels deep to go (-1 for no limit),
 * whether to keep only long lead items, and whether to write the summary table instead of the
 * detailed one. Only SummaryMode and LLI raise PropertyChanged when set; NumberOfLevels does not.
 */
#region Using Directives

using JalvoVan.Solutions.PLMDB;

using JalvoVan.Std.Interop.JalvoVan.SmApplic;



#endregion

namespace JalvoVan.Std.Reports
{
    public class SummaryReportsDataSource : StandardReportsDataSource
    {
        protected int m_nNumberOfLevels;
        protected bool m_bLLI;
        protected bool m_bSummaryMode;


        public SummaryReportsDataSource(ISmSession smSession, ISmObject smObject)
            : base(smSession, smObject)
        {
            // -1 is the value that ItemByState.ProcessItem treats as no level limit.
            m_nNumberOfLevels = -1;
            m_bSummaryMode = false;
            m_bLLI = false;
        }


        #region Properties

        public int NumberOfLevels
        {
            get
            {
                return m_nNumberOfLevels;
            }
            set
            {
                m_nNumberOfLevels = value;
            }
        }

        public bool SummaryMode
        {
            get
            {
                return m_bSummaryMode;
            }
            set
            {
                m_bSummaryMode = value;
                // SummaryReports.DataSource_PropertyChanged reacts to this name by hiding one
                // table and showing the other.
                OnPropertyChanged("SummaryMode");
            }
        }

        public bool LLI
        {
            get
            {
                return m_bLLI;
            }
            set
            {
                m_bLLI = value;
                OnPropertyChanged("LLI");
            }
        }

        #endregion
    }
}
