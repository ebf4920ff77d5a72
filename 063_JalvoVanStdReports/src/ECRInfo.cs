/*
 * Exposes one table section of an ECR report definition as a checkable list entry. It stores no
 * Checked flag of its own: reads and writes go to the definition's TablesSections entry at index
 * Id, so several wrappers over the same definition share that state. Description is translated
 * again on every read.
 */
using System.ComponentModel;

using JalvoVan.Std.Reports.Constants;
using JalvoVan.Solutions.Infrastructure;

namespace JalvoVan.Std.Reports
{
    public class ECRInfo
        : INotifyPropertyChanged,
        IInfo
    {
        private int m_nId;
        private string m_sName;
        private string m_sLanguageId;
        private SmTranslator m_smTranslator;
        private ECRReportDefinition m_oRAS;

        #region Properties/Events (abstract)
        public event PropertyChangedEventHandler PropertyChanged;
        //members
        private bool m_bEnabled = true;

        //props
        public bool Checked
        {
            // Id is used directly as an index into TablesSections, so it must be a valid section
            // index or the access fails.
            get { return m_oRAS.TablesSections[m_nId].Checked; }
            set
            {
                if (value == m_oRAS.TablesSections[m_nId].Checked) return;
                m_oRAS.TablesSections[m_nId].Checked = value;
                OnPropertyChanged("Checked");
            }
        }
        public string TableName
        {
            get { return m_oRAS.TablesSections[m_nId].TableSubject.Subject; }
        }
        public bool Enabled
        {
            // Enabled starts as true here, whereas ClassInfo's flag starts as false.
            get { return m_bEnabled; }
            set
            {
                if (value == m_bEnabled) return;
                m_bEnabled = value;
                OnPropertyChanged("Enabled");
            }
        }
        public int Id
        {
            get { return m_nId; }
        }
        public string Name
        {
            get { return m_sName; }
        }
        public string Description
        {
            get
            {
                try
                {
                    // The caption passed in is built as "ECR " followed by the section's subject,
                    // so a subject X gives "ECR X".
                    string sValue =
                        m_smTranslator.GetCaption("CHK", "jalvovan.std.NLS.Controls.PLMDB", m_sName,
                        "ECR " + TableName, "Controls", m_sLanguageId);
                    return sValue;
                }
                catch { throw; }
            }
        }
        #endregion


        //c'tor
        public ECRInfo(ECRReportDefinition oRAS, int nId, string sName, string sLanguageId)
            : base()
        {
            m_oRAS = oRAS;
            m_nId = nId;
            m_sName = sName;
            m_sLanguageId = sLanguageId;
            // Each instance creates its own translator, which every Description read then uses.
            m_smTranslator = new SmTranslator();
        }

        // Invoke the PropertyChanged event.
        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler oHandler = PropertyChanged;
            if (oHandler != null) oHandler(this, new PropertyChangedEventArgs(name));
        }
    }
}
