/*
 * Holds the options shared by report dialogs: the object being reported on and the HTML and Excel
 * output switches. Each switch raises PropertyChanged only when its value actually changes, so
 * bound controls can follow it. IsInputValid accepts the input only while at least one output
 * format is on.
 */
using System.ComponentModel;
using JalvoVanAPI = JalvoVan.Std.Interop.JalvoVan.SmApplic;
using System.Windows.Forms;

namespace JalvoVan.Std.Reports
{
    public class StandardReportsDataSource : INotifyPropertyChanged
    {
        protected ObjectInfo m_oItem;
        /// <summary>
        /// HTML output is on by default, so a new data source is already valid.
        /// </summary>
        private bool m_bHTML = true;
        private bool m_bExcel;

        public StandardReportsDataSource(JalvoVanAPI.ISmSession smSession, JalvoVanAPI.ISmObject smObject)
        {            
            m_oItem = new ObjectInfo(smSession, smObject);                        
        }
        
        public ObjectInfo Item
        {
            get
            {
                return m_oItem;
            }
        }

        public bool HTML
        {
            get
            {
                return m_bHTML;
            }

            set
            {
                if (m_bHTML != value)
                {
                    m_bHTML = value;
                    OnPropertyChanged("HTML");
                }
            }
        }

        public bool Excel
        {
            get
            {
                return m_bExcel;
            }

            set
            {
                if (m_bExcel != value)
                {
                    m_bExcel = value;
                    OnPropertyChanged("Excel");
                }
            }
        }

        public virtual bool IsInputValid
        {
            get
            {
                return (HTML || Excel);
            }
        }

        protected void OnPropertyChanged(string name)
        {
            
            // Copying the event to a local variable means a handler removed between the check and
            // the call cannot lead to a call on null.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
            // Pumps pending Windows messages so the UI reacts to the change at once; this happens
            // even when there are no subscribers.
            Application.DoEvents();
        }

       #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }

}
