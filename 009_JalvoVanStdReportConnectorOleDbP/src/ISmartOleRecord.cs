/*
 * COM-visible view of the current result row, shaped like ADO.NET's IDataRecord. Typed getters
 * take a zero-based column index, and GetOrdinal maps a column name to that index. GetFieldType
 * returns a provider type code, and GetStringTypeSize returns a column's declared size.
 */
using System;
using System.Runtime.InteropServices;
namespace JalvoVan.Std.ReportConnector.OleDbProvider {
    [ComVisible(true)]
    [Guid("637800A0-5AF9-4aae-AF16-E3846C6B9BFD")]
    public interface ISmartOleRecord {
        int GetStringTypeSize(int index);
        string GetName(int i);
        string GetDataTypeName(int i);
        string GetString(int i);
        short GetFieldType(UInt32 i);
        int GetOrdinal(string name);
        bool GetBoolean(int i);
        byte GetByte(int i);
        Int64 GetBytes(int i, Int64 fieldOffset, byte[] buffer, int bufferoffset, int length);
        char GetChar(int i);
        Int64 GetChars(int i, Int64 fieldoffset, char[] buffer, int bufferoffset, int length);
        Int16 GetInt16(int i);
        Int32 GetInt32(int i);
        Int64 GetInt64(int i);
        float GetFloat(int i);
        double GetDouble(int i);
        DateTime GetDateTime(int i);
        bool IsDBNull(int i);

        int FieldCount { get; }
    }
}
