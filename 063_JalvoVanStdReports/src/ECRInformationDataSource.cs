#region Using Directives

// VS framework using directives
using System;
// JalvoVan using directives
using JalvoVan.Solutions.PLMDB;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

#endregion

namespace JalvoVan.Std.Reports
{
    /// <summary>
    /// Report data source for ECR information reports that holds one ECRInfo per table subject of
    /// the report definition, so each subject can be checked or unchecked and saved as an ID
    /// string.
    /// </summary>
    public class ECRInformationDataSource : StandardReportsDataSource
    {
        ECRReportDefinition m_oRAS;
        ECRInfo[] m_oECRKinds;


        public ECRInformationDataSource(ISmSession smSession, ISmObject smObject, ReportDefinition oRAS)
            : base(smSession, smObject)
        {
            try
            {
                // The cast gives null when oRAS is not an ECRReportDefinition, and the loop below
                // then fails on m_oRAS.TablesSubjects, so callers must pass an
                // ECRReportDefinition.
                m_oRAS = oRAS as ECRReportDefinition;

                string sLanguage;
                if (smSession == null)
                {
                    // Without a session the language falls back to "en".
                    sLanguage = "en";
                }
                else
                {
                    sLanguage = smSession.DefaultLanguage;
                }
                m_oECRKinds = new ECRInfo[m_oRAS.TablesSubjects.Length];
                string sECRKind;
                for (int i = 0; i < m_oRAS.TablesSubjects.Length; i++)
                {

                    // The key uses the subject in upper case: subject "Signoffs" gives
                    // "CHKECRINFORMATIONREPORT.SIGNOFFS".
                    sECRKind = "CHKECRINFORMATIONREPORT." + m_oRAS.TablesSubjects[i].Subject.ToUpper();
                    // Passing i ties each ECRInfo to the same position in TablesSubjects.
                    m_oECRKinds[i] = new ECRInfo(m_oRAS, i, sECRKind, sLanguage);

                }


            }
            catch (Exception e)
            {
                throw e;
            }
        }

        #region Properties

        public ECRInfo[] ECRKinds
        {
            get
            {
                return m_oECRKinds;
            }

        }

        /// <summary>
        /// Input is valid only when at least one non-null table section is checked, and the base
        /// check then decides; with no sections, or none checked, the result is false.
        /// </summary>
        public override bool IsInputValid
        {
            get
            {
                TableSectionArray oTableSection;
                foreach (TableSectionArray oTableSectionElement in m_oRAS.TablesSections)
                {
                    oTableSection = oTableSectionElement as TableSectionArray;
                    if (oTableSection != null && oTableSection.Checked)
                        return base.IsInputValid;

                }
                return false;
            }
        }

        public IInfo[] CheckedECRKinds
        {
            get
            {
                return Info.GetCheckedState(ECRKinds, true);
            }
        }

        public string CheckedECRKindIds
        {
            get
            {
                // The getter writes only the checked kinds, keyed by "TableName"; the setter
                // applies such a string back onto all ECRKinds with the same key, so one
                // round-trips the other.
                return Info.ToIdsString(CheckedECRKinds, "TableName");
            }
            set
            {
                Info.FromIdsString(ECRKinds, value, "TableName");
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Checks or unchecks every ECR kind at once.
        /// </summary>
        public void SelectAll(bool bSelect)
        {
            Info.SelectAll(ECRKinds, bSelect);
        }

        #endregion


    }

}
