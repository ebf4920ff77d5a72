/*
 * Adapts an ADO.NET IDataReader to the provider's COM cursor and record interfaces. One object
 * plays both roles, because GetCurrentRecord returns the object itself. Record getters therefore
 * read whichever row the wrapped reader reached on the last MoveNext. Most members forward
 * unchanged to the reader. GetFieldType instead maps CLR column types to ProviderAttributeTypes
 * codes, and GetStringTypeSize reads the column size from the reader's schema table.
 */
using Jalvovan.Std.Foundation.DataProvider;
using System;
using System.Data;
using System.Text;

namespace JalvoVan.Std.ReportConnector.OleDbProvider {
    internal class SmartOleDataReaderConvertor : ISmartOleDataReader, ISmartOleRecord {

        #region METHODS ==============================================================

        private void InitSchema() {
        }

        #endregion METHODS

        #region CTORS ==============================================================

        /// <summary>
        /// Stores the reader without reading from it, so the first MoveNext moves onto the first
        /// row.
        /// </summary>
        public SmartOleDataReaderConvertor(IDataReader piReader) {
            mReader = piReader;
        }

        #endregion CTORS

        #region ISmartOleDataReader Members

        public void Reset() {
        }

        /// <summary>
        /// Advances the wrapped reader and returns false once rows run out. After that, the row
        /// getters have no current row to read.
        /// </summary>
        public bool MoveNext() {
            return mReader.Read();

        }

        public string GetName(int i) {
            return mReader.GetName(i);
        }


        /// <summary>
        /// Returns this instance, so the record is a live view rather than a snapshot: its values
        /// change after the next MoveNext.
        /// </summary>
        public ISmartOleRecord GetCurrentRecord() {
            return this;
        }

        #endregion

        #region ISmartOleRecord Members

        public string GetDataTypeName(int i) {
            InitSchema();
            return mReader.GetDataTypeName(i);
        }


        /// <summary>
        /// Maps the column's CLR type to a provider type code. For example, a string column gives
        /// 130 and an Int32 column gives 3. Types with no branch here, such as long, float, decimal
        /// or byte[], return -1.
        /// </summary>
        public short GetFieldType(uint i) {
            // The cast is needed because the COM signature takes an unsigned index while
            // IDataReader expects an int.
            Type type = mReader.GetFieldType((int)i);
            if (type == typeof(string)) {
                return (short)ProviderAttributeTypes.String;
            } else if (type == typeof(int)) {
                return (short)ProviderAttributeTypes.Integer;
            } else if (type == typeof(short)) {
                return (short)ProviderAttributeTypes.Short;
            } else if (type == typeof(bool)) {
                return (short)ProviderAttributeTypes.Bool;
            } else if (type == typeof(double)) {
                return (short)ProviderAttributeTypes.Double;
            } else if (type == typeof(DateTime)) {
                return (short)ProviderAttributeTypes.Date;
            } else {
                return -1;
            }
        }

        public int GetOrdinal(string name) {
            return mReader.GetOrdinal(name);
        }


        public bool GetBoolean(int i) {

            return mReader.GetBoolean(i);
        }

        public byte GetByte(int i) {
            return mReader.GetByte(i);
        }

        public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length) {
            return mReader.GetBytes(i, fieldOffset, buffer, bufferoffset, length);
        }

        public char GetChar(int i) {
            return mReader.GetChar(i);
        }

        public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length) {
            return mReader.GetChars(i, fieldoffset, buffer, bufferoffset, length);
        }

        public short GetInt16(int i) {
            return mReader.GetInt16(i);
        }

        public int GetInt32(int i) {
            return mReader.GetInt32(i);
        }

        public long GetInt64(int i) {
            return mReader.GetInt64(i);
        }

        public float GetFloat(int i) {
            return mReader.GetFloat(i);
        }

        public double GetDouble(int i) {
            return mReader.GetDouble(i);
        }

        public string GetString(int i) {
            return mReader.GetString(i);

        }

        public DateTime GetDateTime(int i) {
            return mReader.GetDateTime(i);
        }

        public bool IsDBNull(int i) {
            return mReader.IsDBNull(i);
        }

        #endregion

        #region ASI

        /// <summary>
        /// Number of columns in the current result set; valid column indexes run from 0 to
        /// FieldCount - 1.
        /// </summary>
        public int FieldCount {
            get {
                InitSchema();
                return mReader.FieldCount;
            }
        }

        /// <summary>
        /// Source of every row and column value, set once by the constructor.
        /// </summary>
        private IDataReader mReader;
        #endregion
        #region ISmartOleRecord Members


        public int GetStringTypeSize(int index) {
            // The schema table holds one row per result column in ordinal order, so index selects
            // that column's row. The table is fetched again on every call and is not cached.
            DataTable schemaTable = mReader.GetSchemaTable();
            // The unboxing cast needs ColumnSize to hold a non-null int; a DBNull value makes it
            // throw.
            return (int)schemaTable.Rows[index]["ColumnSize"];
        }

        #endregion
    }
}
