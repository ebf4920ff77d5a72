#region Using Directives

// VS framework using directives
using System;

// JalvoVan using directives
using JalvoVan.Solutions.Infrastructure;
using JalvoVan.Solutions.PLMDB;

using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmGUISrv;
using JalvoVan.Std.Interop.JalvoVan.SmartFlow;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;



#endregion

namespace JalvoVan.Std.Reports
{
    /// <summary>
    /// Report definition for ECR reports that also holds attachment folder names, which decide,
    /// along with the "Signoffs" subject, which table subjects skip attribute parsing.
    /// </summary>
    public class ECRReportDefinition : ReportDefinition
    {
        private string[] m_arrAttachmentFolderNames;
        public ECRReportDefinition(StandardReports oHook, string sSectionName, string sHeaderTableName, string[] sTableNames, 
                                   string[] sAttachmentFolderNames): base(oHook, sSectionName, sHeaderTableName, sTableNames)
        {
            // The array is stored as given; InitTablesDefinition compares each table subject
            // against its entries.
            m_arrAttachmentFolderNames = sAttachmentFolderNames;
        }
        #region Properties

        public string[] AttachmentFolderNames
        {
            get
            {
                return m_arrAttachmentFolderNames;
            }
        }

        protected override string PartNumber
        {
            get
            {
                try
                {
                    // The part number is the TDM_NAME attribute of the hook's selected object.
                    return m_oHook.SmObject.Data.get_ValueAsString("TDM_NAME");
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }

        #endregion
        /// <summary>
        /// smTablesClasses and sAttributeNames are indexed in step with m_oTablesSubjects, so each
        /// must have at least as many entries as there are subjects; with no subjects the method
        /// returns before m_oTablesSections is replaced.
        /// </summary>
        public override void InitTablesDefinition(ISmClass[][] smTablesClasses, string[] sAttributeNames)
        {
            try
            {
                int nNumberOfSubjects = m_oTablesSubjects.Length;
                if (nNumberOfSubjects == 0)
                    return;

                m_oTablesSections = new TableSectionArray[nNumberOfSubjects];

                for (int i = 0; i < nNumberOfSubjects; i++)
                {
                    // A null outer array, or a null entry for this subject, leaves that section
                    // slot null; ECRInformationDataSource.IsInputValid skips such null entries.
                    ISmClass[] smTableClasses = smTablesClasses == null ? null : smTablesClasses[i];
                    if (smTableClasses == null)
                        continue;
                    bool bParseAttributes = true;
                    string sAttachments = m_oTablesSubjects[i].Subject;
                    switch (sAttachments)
                    {
                        // The "Signoffs" subject never has its attributes parsed.
                        case "Signoffs":
                            bParseAttributes = false;
                            break;
                        default:
                            {
                                for (int j = 0; j < this.m_arrAttachmentFolderNames.Length; j++)
                                {
                                    // A subject equal to any attachment folder name, compared
                                    // case-sensitively, also skips attribute parsing, e.g. a
                                    // folder named "Drawings" matches only the subject "Drawings".
                                    if (sAttachments == m_arrAttachmentFolderNames[j])
                                    {
                                        bParseAttributes = false;
                                        break;
                                    }

                                }
                                break;
                            }
                    }

                    // Every subject with classes still gets a section; only the flag chosen above
                    // differs.
                    m_oTablesSections[i] = ParseAttributes(smTableClasses, m_oTablesSubjects[i], sAttributeNames[i], bParseAttributes);
                }
            }
            catch
            {
                throw;
            }

        }
    }
}
