/*
 * Wraps a SmartOleDataReaderConvertor as a separate ISmartOleRecord object. Every member forwards
 * to the wrapped convertor with no conversion or caching. Values therefore come from whatever row
 * the convertor's reader is on, and moving that reader changes what this object returns. Field
 * type codes and string sizes follow the convertor's own type mapping and schema lookup.
 */
using System;
using System.Text;

namespace JalvoVan.Std.ReportConnector.OleDbProvider {
    internal class SmartOleSingleRecord : ISmartOleRecord {

        #region CTORS ==============================================================

        /// <summary>
        /// Holds the convertor by reference; nothing is copied from the current row when the object
        /// is built.
        /// </summary>
        public SmartOleSingleRecord(SmartOleDataReaderConvertor reader) {
            mReader = reader;
        }


        #endregion CTORS

        #region ISmartOleRecord Members

        /// <summary>
        /// Reads ColumnSize from the convertor's schema table on each call.
        /// </summary>
        public int GetStringTypeSize(int index) {
            return mReader.GetStringTypeSize(index);
        }

        public string GetName(int i) {
            return mReader.GetName(i);

        }

        public string GetDataTypeName(int i) {
            return mReader.GetDataTypeName(i);
        }

        public string GetString(int i) {
            return mReader.GetString(i);
        }

        /// <summary>
        /// Returns the convertor's type code unchanged, including -1 for CLR types it does not map.
        /// </summary>
        public short GetFieldType(uint i) {
            return mReader.GetFieldType(i);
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

        public DateTime GetDateTime(int i) {
            return mReader.GetDateTime(i);
        }

        public bool IsDBNull(int i) {
            return mReader.IsDBNull(i);
        }

        #endregion

        #region ASI

        public int FieldCount {
            get {
                return mReader.FieldCount;
            }
        }
        /// <summary>
        /// The only state of this class; every member call goes through it.
        /// </summary>
        private SmartOleDataReaderConvertor mReader;
        #endregion
    }
}
