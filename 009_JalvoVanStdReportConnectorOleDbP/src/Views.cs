/*
 * Lists the schema's saved queries as View tables for COM clients. Reset takes the current
 * saved-query list and places the cursor before the first item. MoveNext calls Reset itself on
 * first use, then builds a new View on each successful step.
 */
using System;
using System.Runtime.InteropServices;
using Jalvovan.Std.Foundation.DataProvider.Schema;

namespace JalvoVan.Std.ReportConnector.OleDbProvider {

    [ComVisible(true)]
    [Guid("D7770459-A81C-4145-BEA2-E3DA8DBF5198")]
    public class Views : ITables {

        #region ITables Members
        
        public void Reset() {
            m_savedQueryList = m_schemaExposer.SavedQueries;
            // Starting at -1 lets the first MoveNext land on index 0.
            m_index = - 1;
            m_current = null;
            m_IsInited = true;
        }

        public ITable Current {
            get { 
                return m_current; 
            }
        }

        public bool MoveNext() {
            if (!m_IsInited) {
                Reset();
            }

            m_index++;
            // For example, with 2 queries, the calls for indexes 0 and 1 return true and the third
            // call returns false. Current then still holds the last view.
            if (m_savedQueryList.Count > m_index) {
                m_current = new View(m_savedQueryList[m_index]);
                return true;
            }
            return false;
        }

        public string Prefix {
            get { return m_schemaExposer.SavedQueriesPrefix; }
        }

        #endregion


        private ISavedQueryList m_savedQueryList;
        private ITable m_current;

        private ISchemaExposer m_schemaExposer;
        private int m_index;
        private bool m_IsInited;

        public Views(ISchemaExposer schemaExposer) {
            m_schemaExposer = schemaExposer;
        }
    }
}
