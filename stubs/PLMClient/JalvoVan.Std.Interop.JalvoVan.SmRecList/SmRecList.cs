// Stand-in for the PLM client (SmRecList COM server): record lists and records kept in memory.
// Headers name typed columns; a record list holds rows of values, a record is one such row.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// The other stand-in assemblies of the PLM client read the rows directly.
[assembly: InternalsVisibleTo("JalvoVan.Std.Interop.JalvoVan.SmApplic")]
[assembly: InternalsVisibleTo("JalvoVan.Std.Interop.JalvoVan.SmUtil")]

namespace JalvoVan.Std.Interop.JalvoVan.SmRecList
{
    /// <summary>Column data types; the synonyms are the names the callers use for the same type.</summary>
    public enum SmDataTypesEnum
    {
        SM_DATATYPE_EMPTY = 0,
        SM_DATATYPE_STRING = 1, SM_DT_STRING = 1, SmDTString = 1, sdtString = 1, smDtShortString = 1, smTypeChar = 1, smAttTypeShortChar = 1, smDataTypeText = 1,
        SM_DATATYPE_INTEGER = 2, dtInteger = 2, smTypeInteger = 2, smAttTypeInteger = 2,
        dtLongInteger = 3, SmDTLong = 3, smTypeLargeInt = 3,
        sdtFloat = 4, smAttTypeFloat = 4,
        smAttTypeDate = 5, smDataTypeDate = 5,
        smAttTypeDateTime = 6, smDataTypeDateTime = 6,
        SM_BOOLEAN = 7, smAttTypeBoolean = 7,
        smDTRef = 8, smDataTypeReference = 8, smAttTypeReference = 8, smREFERENCE_TO_CLASS_INSTANCE = 8, SM_CLASS = 8,
    }

    [Guid("6E1C37D1-4B52-11D2-A1C3-00104B27975F")]
    public interface ISmHeader
    {
        string Name { get; }
        int Size { get; }
        SmDataTypesEnum DataType { get; }
    }

    [Guid("6E1C37D2-4B52-11D2-A1C3-00104B27975F")]
    public interface ISmHeaders
    {
        int Count { get; }
        bool HeaderExists(string name);
        int Add(string name, int size, SmDataTypesEnum type);
        ISmHeader ItemByIndex(int index);
    }

    [Guid("6E1C37D3-4B52-11D2-A1C3-00104B27975F")]
    public interface ISmRecord
    {
        ISmHeaders Headers { get; }
        void AddHeader(string name, int size, SmDataTypesEnum type);
        object get_Value(string name);
        void set_Value(string name, object value);
        string get_ValueAsString(string name);
        void set_ValueAsString(string name, string value);
        int get_ValueAsInteger(string name);
        void set_ValueAsInteger(string name, int value);
        short get_ValueAsSmallInt(string name);
        void set_ValueAsSmallInt(string name, short value);
        bool get_ValueAsBoolean(string name);
        double get_ValueAsDate(string name);
        int ValueAsInteger(string name);
        string ValueAsString(string name);
        string get_ValueAsStringByIndex(int column);
    }

    [ComImport, Guid("6E1C37D3-4B52-11D2-A1C3-00104B27975F"), CoClass(typeof(SmRecordClass))]
    public interface SmRecord : ISmRecord { }

    [Guid("6E1C37D4-4B52-11D2-A1C3-00104B27975F")]
    public interface ISmRecordList
    {
        ISmHeaders Headers { get; }
        int HeaderCount { get; }
        int RecordCount { get; }
        int CapacityIncrement { get; set; }
        void AddHeader(string name, int size, SmDataTypesEnum type);
        int AddRecord();
        SmRecord GetRecord(int index);
        int GetRecordIndex(string name, object value);
        void CatSmRecord(ISmRecord record);
        void CreateFromRecord(ISmRecord record);
        SmRecordList CloneHeaders(int capacity);
        void ClearValues();
        SmRecordList OneFieldFilter(bool equal, string name, object value);
        object this[string name, int index] { get; set; }
        object get_Value(string name, int index);
        void set_Value(string name, int index, object value);
        string get_ValueAsString(string name, int index);
        void set_ValueAsString(string name, int index, string value);
        string get_ValueAsStringByIndex(int column, int index);
        void set_ValueAsStringByIndex(int column, int index, string value);
        int get_ValueAsInteger(string name, int index);
        void set_ValueAsInteger(string name, int index, int value);
        void set_ValueAsIntegerByIndex(int column, int index, int value);
        short get_ValueAsSmallInt(string name, int index);
        void set_ValueAsSmallInt(string name, int index, short value);
        /// <summary>For integer ids (operation ids of the stand-in's meta info are int).</summary>
        void set_ValueAsSmallInt(string name, int index, int value);
        void set_ValueAsSmallIntByIndex(int column, int index, short value);
    }

    [ComImport, Guid("6E1C37D4-4B52-11D2-A1C3-00104B27975F"), CoClass(typeof(SmRecordListClass))]
    public interface SmRecordList : ISmRecordList { }

    public class SmHeaderClass : ISmHeader
    {
        public string Name { get; set; }
        public int Size { get; set; }
        public SmDataTypesEnum DataType { get; set; }
    }

    /// <summary>The columns of a record list, found by name without regard to case.</summary>
    public class SmHeadersClass : ISmHeaders
    {
        internal readonly List<SmHeaderClass> Items = new List<SmHeaderClass>();
        public int Count { get { return Items.Count; } }
        public bool HeaderExists(string name) { return IndexOf(name) >= 0; }
        public ISmHeader ItemByIndex(int index) { return Items[index]; }
        public int Add(string name, int size, SmDataTypesEnum type)
        {
            int i = IndexOf(name);
            if (i >= 0) return i;
            Items.Add(new SmHeaderClass { Name = name, Size = size, DataType = type });
            return Items.Count - 1;
        }
        public int IndexOf(string name)
        {
            return Items.FindIndex(h => string.Equals(h.Name, name, StringComparison.OrdinalIgnoreCase));
        }
        internal int Require(string name)
        {
            int i = IndexOf(name);
            if (i < 0) throw new COMException("Header " + name + " does not exist", unchecked((int)0x80004005));
            return i;
        }
    }

    /// <summary>Rows of values under shared headers.</summary>
    public class SmRecordListClass : SmRecordList
    {
        internal SmHeadersClass headers = new SmHeadersClass();
        internal readonly List<object[]> rows = new List<object[]>();

        public ISmHeaders Headers { get { return headers; } }
        public int HeaderCount { get { return headers.Count; } }
        public int RecordCount { get { return rows.Count; } }
        public int CapacityIncrement { get; set; }
        /// <summary>Cells by (name, index), as late-bound (VB) callers read and write them: Value, ValueAsInteger, ValueAsSmallInt.</summary>
        public SmCells Value { get { return new SmCells(this, v => v); } }
        public SmCells ValueAsInteger { get { return new SmCells(this, v => AsInt(v)); } }
        public SmCells ValueAsSmallInt { get { return new SmCells(this, v => (short)AsInt(v)); } }

        public class SmCells
        {
            readonly SmRecordListClass list;
            readonly Func<object, object> convert;
            internal SmCells(SmRecordListClass list, Func<object, object> convert) { this.list = list; this.convert = convert; }
            public object this[string name, int index]
            {
                get { return convert(list.get_Value(name, index)); }
                set { list.set_Value(name, index, convert(value)); }
            }
        }

        public void AddHeader(string name, int size, SmDataTypesEnum type)
        {
            if (headers.IndexOf(name) >= 0) return;
            headers.Add(name, size, type);
            for (int i = 0; i < rows.Count; i++) rows[i] = Widen(rows[i]);
        }

        public int AddRecord() { rows.Add(new object[headers.Count]); return rows.Count - 1; }

        /// <summary>The record at index, sharing its values with this list.</summary>
        public SmRecord GetRecord(int index) { return new SmRecordClass(headers, Row(index)); }
        public int GetRecordIndex(string name, object value) { for (int i = 0; i < RecordCount; i++) if (Equals(AsString(GetRecord(i).get_Value(name)), AsString(value))) return i; return -1; }

        /// <summary>Appends a copy of the record's values under the matching headers, adding missing headers.</summary>
        public void CatSmRecord(ISmRecord record)
        {
            SmRecordClass r = (SmRecordClass)record;
            foreach (SmHeaderClass h in r.headers.Items) AddHeader(h.Name, h.Size, h.DataType);
            int n = AddRecord();
            for (int c = 0; c < r.headers.Count; c++) rows[n][headers.IndexOf(r.headers.Items[c].Name)] = r.values[c];
        }

        /// <summary>Empties the list and takes the record's headers (no values).</summary>
        public void CreateFromRecord(ISmRecord record)
        {
            headers = new SmHeadersClass();
            rows.Clear();
            foreach (SmHeaderClass h in ((SmRecordClass)record).headers.Items) AddHeader(h.Name, h.Size, h.DataType);
        }

        public SmRecordList CloneHeaders(int capacity)
        {
            SmRecordListClass r = new SmRecordListClass { CapacityIncrement = capacity };
            foreach (SmHeaderClass h in headers.Items) r.headers.Add(h.Name, h.Size, h.DataType);
            return r;
        }

        public void ClearValues() { rows.Clear(); }

        /// <summary>The records whose field equals (or, with equal false, differs from) value.</summary>
        public SmRecordList OneFieldFilter(bool equal, string name, object value)
        {
            SmRecordListClass r = (SmRecordListClass)CloneHeaders(CapacityIncrement);
            int c = headers.Require(name);
            foreach (object[] row in rows)
                if (SameValue(row[c], value) == equal) r.rows.Add((object[])row.Clone());
            return r;
        }

        public object this[string name, int index] { get { return get_Value(name, index); } set { set_Value(name, index, value); } }
        public object get_Value(string name, int index) { return Row(index)[headers.Require(name)]; }
        /// <summary>Sets the value; setting at the index just past the last record appends a record.</summary>
        public void set_Value(string name, int index, object value)
        {
            if (index == rows.Count) AddRecord();
            Row(index)[headers.Require(name)] = value;
        }
        public string get_ValueAsString(string name, int index) { return AsString(get_Value(name, index)); }
        public void set_ValueAsString(string name, int index, string value) { set_Value(name, index, value); }
        public string get_ValueAsStringByIndex(int column, int index) { return AsString(Row(index)[column]); }
        public void set_ValueAsStringByIndex(int column, int index, string value) { Row(index)[column] = value; }
        public int get_ValueAsInteger(string name, int index) { return AsInt(get_Value(name, index)); }
        public void set_ValueAsInteger(string name, int index, int value) { set_Value(name, index, value); }
        public void set_ValueAsIntegerByIndex(int column, int index, int value) { Row(index)[column] = value; }
        public short get_ValueAsSmallInt(string name, int index) { return (short)AsInt(get_Value(name, index)); }
        public void set_ValueAsSmallInt(string name, int index, short value) { set_Value(name, index, value); }
        public void set_ValueAsSmallInt(string name, int index, int value) { set_Value(name, index, (short)value); }
        public void set_ValueAsSmallIntByIndex(int column, int index, short value) { Row(index)[column] = value; }

        object[] Row(int index)
        {
            if (index < 0 || index >= rows.Count) throw new COMException("Record index out of range", unchecked((int)0x8002000B));
            return rows[index] = Widen(rows[index]);
        }

        object[] Widen(object[] row)
        {
            if (row.Length >= headers.Count) return row;
            object[] w = new object[headers.Count];
            row.CopyTo(w, 0);
            return w;
        }

        internal static bool SameValue(object a, object b)
        {
            if (a == null || a is DBNull) return b == null || b is DBNull || (b is string && ((string)b).Length == 0);
            if (b == null) return a is string && ((string)a).Length == 0;
            return string.Equals(AsString(a), AsString(b), StringComparison.OrdinalIgnoreCase);
        }

        public static string AsString(object v)
        {
            if (v == null || v is DBNull) return string.Empty;
            return Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        public static int AsInt(object v)
        {
            if (v == null || v is DBNull || (v is string && ((string)v).Length == 0)) return 0;
            if (v is bool) return (bool)v ? 1 : 0;
            return Convert.ToInt32(v, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>One row of values with its headers.</summary>
    public class SmRecordClass : SmRecord
    {
        internal SmHeadersClass headers;
        internal object[] values;

        public SmRecordClass() : this(new SmHeadersClass(), new object[0]) { }
        internal SmRecordClass(SmHeadersClass headers, object[] values) { this.headers = headers; this.values = values; }

        public ISmHeaders Headers { get { return headers; } }

        public void AddHeader(string name, int size, SmDataTypesEnum type)
        {
            if (headers.IndexOf(name) >= 0) return;
            headers.Add(name, size, type);
            Array.Resize(ref values, headers.Count);
        }

        public object get_Value(string name) { int i = headers.Require(name); return i < values.Length ? values[i] : null; }
        public void set_Value(string name, object value)
        {
            int i = headers.Require(name);
            if (i >= values.Length) Array.Resize(ref values, headers.Count);
            values[i] = value;
        }
        public string get_ValueAsString(string name) { return SmRecordListClass.AsString(get_Value(name)); }
        public void set_ValueAsString(string name, string value) { set_Value(name, value); }
        public int get_ValueAsInteger(string name) { return SmRecordListClass.AsInt(get_Value(name)); }
        public void set_ValueAsInteger(string name, int value) { set_Value(name, value); }
        public short get_ValueAsSmallInt(string name) { return (short)SmRecordListClass.AsInt(get_Value(name)); }
        public void set_ValueAsSmallInt(string name, short value) { set_Value(name, value); }
        public bool get_ValueAsBoolean(string name) { return SmRecordListClass.AsInt(get_Value(name)) != 0; }
        /// <summary>The date as an OLE automation date; 0 when empty.</summary>
        public double get_ValueAsDate(string name)
        {
            object v = get_Value(name);
            if (v == null || v is DBNull || (v is string && ((string)v).Length == 0)) return 0;
            return v is DateTime ? ((DateTime)v).ToOADate() : Convert.ToDouble(v, CultureInfo.InvariantCulture);
        }
        public int ValueAsInteger(string name) { return get_ValueAsInteger(name); }
        public string ValueAsString(string name) { return get_ValueAsString(name); }
        public string get_ValueAsStringByIndex(int column) { return SmRecordListClass.AsString(column < values.Length ? values[column] : null); }

        /// <summary>A record holding a copy of this record's headers and values.</summary>
        public SmRecordClass Copy()
        {
            SmRecordClass r = new SmRecordClass();
            for (int i = 0; i < headers.Count; i++)
            {
                SmHeaderClass h = headers.Items[i];
                r.AddHeader(h.Name, h.Size, h.DataType);
                r.values[i] = i < values.Length ? values[i] : null;
            }
            return r;
        }
    }
}
