/*
 * Presents a saved query as an ITable. The query's name becomes the table name, and its attributes
 * are wrapped the first time they are read.
 */
using Jalvovan.Std.Foundation.DataProvider.Schema;

namespace JalvoVan.Std.ReportConnector.OleDbProvider {
    internal class View : ITable {
        public View(ISavedQuery savedQuery) {
            m_savedQuery = savedQuery;
        }

        private ISavedQuery m_savedQuery;
        private IAttributes m_attributes;

        #region ITable Members

        public string TableName {
            get {
                if (m_savedQuery != null)
                    return m_savedQuery.Name;
                // With no saved query, the table name is an empty string.
                return string.Empty;
            }
        }

        public IAttributes Attributes {
            get {
                // Built once and then reused, so repeated reads return the same cursor with its
                // position kept.
                if (m_attributes == null) {
                    m_attributes = new Attributes(m_savedQuery.Attributes);

                }
                return m_attributes;
            }
        }

        #endregion
    }
}
