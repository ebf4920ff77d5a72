/*
 * Read-only pairing of a table name with one column attribute. Both values are set once by the
 * constructor and exposed through ITableAttribute.
 */
using System;
using Jalvovan.Std.Foundation.DataProvider.Schema;
using Jalvovan.Std.Foundation.DataProvider;

namespace JalvoVan.Std.ReportConnector.OleDbProvider {
    internal class TableAttribute : ITableAttribute {
        #region ASI =======================================


        /// <summary>
        /// Neither argument is checked, so null values are stored and later returned as given.
        /// </summary>
        public TableAttribute(string name, IProviderAttribute attribute) {
            m_tableName = name;
            m_attribute = attribute;
        }


        #endregion // ASI ===================================

        #region ITableAttribute Members


        public string TableName {
            get { return m_tableName; }
        }

        public IProviderAttribute Attribute {
            get { return m_attribute; }
        }

        #endregion

        private string m_tableName;
        private IProviderAttribute m_attribute;



    }
}
