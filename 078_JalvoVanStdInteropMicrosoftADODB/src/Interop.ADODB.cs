/*
 * Declares managed views of ADO's COM field objects and the enums their members use, so .NET code
 * can call a COM Fields collection and its Field items through runtime callable wrappers. Fields
 * hands out Field objects through its indexer and its enumerator. Each member is reached by vtable
 * slot, and its DispId serves late-bound callers. Field15, Field20 and Field form a widening
 * chain: Field15 exposes most field metadata read-only, Field20 adds setters and DataFormat, and
 * Field adds Status. No state is kept on the managed side, so every property read is a fresh call
 * into the COM object.
 */
namespace JalvoVan.Std.Interop.Microsoft.ADODB {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Reflection;
    using System;
    using System.Collections;
    
    
    /// <summary>
    /// Casting a COM object to Fields makes the runtime query it for this Guid, and an object that
    /// lacks it throws InvalidCastException. With no InterfaceType attribute the interface is dual,
    /// so its slots follow the IDispatch ones in declaration order. Reordering, adding or removing
    /// a member here shifts every later slot and sends calls to the wrong COM method.
    /// </summary>
    [Guid("00000564-0000-0010-8000-00AA006D2EA4")]
    [TypeLibType(((short)(4288)))]
    [ComImport()]
    public interface Fields : Fields20 {
        
        /// <summary>
        /// Not cached on the managed side; each read is a new call. A value read before Append,
        /// Delete or Refresh may therefore differ from one read after.
        /// </summary>
        [DispId(1)]
        int Count {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
        
        /// <summary>
        /// DispId -4 is the standard COM new-enumerator id. The custom marshaler wraps the returned
        /// IEnumVARIANT as an IEnumerator, which C# foreach can use through this method by pattern.
        /// Current is typed object, so declare the loop variable as Field to get the cast. Each
        /// MoveNext crosses into COM.
        /// </summary>
        [TypeLibFunc(((short)(1)))]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Refresh();
        
        /// <summary>
        /// IndexerName gives the indexer the metadata name _Default, and DispId 0 marks it as the
        /// default member for late-bound callers. The index travels as a VARIANT, so both an int
        /// and a string marshal. Which keys are valid is decided on the COM side, and a failing
        /// HRESULT from it is raised as an exception.
        /// </summary>
        [IndexerName("_Default")]
        [DispId(0)]
        Field this[[In()] [MarshalAs(UnmanagedType.Struct)] object Index] {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// The C# defaults let a caller write _Append(name, type) and send DefinedSize 0 and Attrib
        /// adFldUnspecified (-1). DefinedSize is an int under the ADO_LONGPTR alias, so sizes above
        /// int.MaxValue cannot be passed here. Unlike Append, this method takes no initial value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610874880)]
        [TypeLibFunc(((short)(64)))]
        void _Append(
                        [In()] [MarshalAs(UnmanagedType.BStr)] string Name, 
                        [In()] DataTypeEnum Type, 
                        [In()] [ComAliasName("JalvoVan.Std.Interop.Microsoft.ADODB.ADO_LONGPTR")] int DefinedSize = 0, 
                        [In()] FieldAttributeEnum Attrib = FieldAttributeEnum.adFldUnspecified);
        
        /// <summary>
        /// Index is marshaled as a VARIANT in the same way as the indexer, so the same kinds of key
        /// apply.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Delete(
                        [MarshalAs(UnmanagedType.Struct)] [In()] object Index);
        
        /// <summary>
        /// Takes the same first four parameters as _Append, made optional through Optional and
        /// DefaultParameterValue, which C# also honours as defaults. It adds an optional FieldValue
        /// VARIANT. When a C# caller omits FieldValue, the compiler passes Type.Missing, which
        /// marshals as the COM missing-parameter VARIANT rather than as a null value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Append(
                        [In()] [MarshalAs(UnmanagedType.BStr)] string Name, 
                        [In()] DataTypeEnum Type, 
                        [In()] [Optional()] [DefaultParameterValue(0)] [ComAliasName("JalvoVan.Std.Interop.Microsoft.ADODB.ADO_LONGPTR")] int DefinedSize, 
                        [Optional()] [DefaultParameterValue(FieldAttributeEnum.adFldUnspecified)] [In()] FieldAttributeEnum Attrib, 
                        [Optional()] [MarshalAs(UnmanagedType.Struct)] [In()] object FieldValue);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void Update();
        
        /// <summary>
        /// ResyncValues is sent as a 4-byte integer. Omitting it sends adResyncAllValues.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void Resync(
                        [MarshalAs(UnmanagedType.I4)] [In()] ResyncEnum ResyncValues = ResyncEnum.adResyncAllValues);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        void CancelUpdate();
    }
    
    /// <summary>
    /// DefaultMember names Value, so reflection or late-bound invocation with an empty member name
    /// reaches Value (DispId 0). Compared with Field15, Attributes, DefinedSize, Type, Precision
    /// and NumericScale gain setters here, and DataFormat is added at the end. Field redeclares all
    /// of these in the same order.
    /// </summary>
    [Guid("0000054C-0000-0010-8000-00AA006D2EA4")]
    [TypeLibType(((short)(4304)))]
    [ComImport()]
    [DefaultMember("Value")]
    public interface Field20 : _ADO {
        
        [DispId(500)]
        Properties Properties {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(500)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// An int under the ADO_LONGPTR alias and read-only, while DefinedSize below has a setter.
        /// Sizes past int.MaxValue cannot be represented through either.
        /// </summary>
        [DispId(1109)]
        [ComAliasName("JalvoVan.Std.Interop.Microsoft.ADODB.ADO_LONGPTR")]
        int ActualSize {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1109)]
            [return: ComAliasName("JalvoVan.Std.Interop.Microsoft.ADODB.ADO_LONGPTR")]
            get;
        }
        
        /// <summary>
        /// Typed int rather than FieldAttributeEnum, so flags need a cast before testing. For
        /// example, (Attributes &amp; (int)FieldAttributeEnum.adFldUpdatable) != 0 is true for 36,
        /// which holds adFldUpdatable (4) and adFldIsNullable (32).
        /// </summary>
        [DispId(1114)]
        int Attributes {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1114)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1114)]
            [param: In()]
            set;
        }
        
        [DispId(1103)]
        [ComAliasName("JalvoVan.Std.Interop.Microsoft.ADODB.ADO_LONGPTR")]
        int DefinedSize {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1103)]
            [return: ComAliasName("JalvoVan.Std.Interop.Microsoft.ADODB.ADO_LONGPTR")]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1103)]
            [param: In()]
            [param: ComAliasName("JalvoVan.Std.Interop.Microsoft.ADODB.ADO_LONGPTR")]
            set;
        }
        
        [DispId(1100)]
        string Name {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1100)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(1102)]
        DataTypeEnum Type {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1102)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1102)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Travels as a VARIANT in both directions, so a read returns a boxed value whose CLR type
        /// follows the VARIANT type the COM side fills. Under standard object marshaling, assigning
        /// DBNull.Value sends VT_NULL and assigning null sends VT_EMPTY.
        /// </summary>
        [DispId(0)]
        object Value {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// Declared as byte, so only 0 to 255 can be written or read through this property, and the
        /// same holds for NumericScale.
        /// </summary>
        [DispId(1112)]
        byte Precision {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1112)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1112)]
            [param: In()]
            set;
        }
        
        [DispId(1113)]
        byte NumericScale {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1113)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1113)]
            [param: In()]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1107)]
        void AppendChunk(
                        [MarshalAs(UnmanagedType.Struct)] [In()] object Data);
        
        /// <summary>
        /// Length is an int, and the result is a VARIANT whose CLR type depends on what the COM
        /// side returns. Cast it according to the field's Type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1108)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetChunk(
                        [In()] int Length);
        
        [DispId(1104)]
        object OriginalValue {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1104)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }
        
        [DispId(1105)]
        object UnderlyingValue {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1105)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }
        
        /// <summary>
        /// Marshaled as a bare IUnknown, so a read yields an untyped wrapper object. Casting it to
        /// a ComImport interface performs a QueryInterface for that interface.
        /// </summary>
        [DispId(1115)]
        object DataFormat {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1115)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1115)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }
    }
    
    /// <summary>
    /// Shares every DispId with Field20, but Attributes, DefinedSize, Type, Precision and
    /// NumericScale are get-only and DataFormat is absent. Each setter in Field20 occupies its own
    /// slot, so every later member sits at a different slot in the two interfaces. They are not
    /// interchangeable by slot even where DispIds match.
    /// </summary>
    [Guid("00000505-0000-0010-8000-00AA006D2EA4")]
    [TypeLibType(((short)(4304)))]
    [ComImport()]
    [DefaultMember("Value")]
    public interface Field15 : _ADO {
        
        [DispId(500)]
        Properties Properties {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(500)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(1109)]
        [ComAliasName("JalvoVan.Std.Interop.Microsoft.ADODB.ADO_LONGPTR")]
        int ActualSize {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1109)]
            [return: ComAliasName("JalvoVan.Std.Interop.Microsoft.ADODB.ADO_LONGPTR")]
            get;
        }
        
        [DispId(1114)]
        int Attributes {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1114)]
            get;
        }
        
        [DispId(1103)]
        [ComAliasName("JalvoVan.Std.Interop.Microsoft.ADODB.ADO_LONGPTR")]
        int DefinedSize {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1103)]
            [return: ComAliasName("JalvoVan.Std.Interop.Microsoft.ADODB.ADO_LONGPTR")]
            get;
        }
        
        [DispId(1100)]
        string Name {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1100)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(1102)]
        DataTypeEnum Type {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1102)]
            get;
        }
        
        /// <summary>
        /// Value keeps its setter here even though the other metadata properties in this interface
        /// are read-only.
        /// </summary>
        [DispId(0)]
        object Value {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        
        [DispId(1112)]
        byte Precision {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1112)]
            get;
        }
        
        [DispId(1113)]
        byte NumericScale {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1113)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1107)]
        void AppendChunk(
                        [MarshalAs(UnmanagedType.Struct)] [In()] object Data);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1108)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetChunk(
                        [In()] int Length);
        
        [DispId(1104)]
        object OriginalValue {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1104)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }
        
        [DispId(1105)]
        object UnderlyingValue {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1105)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }
    }
    
    /// <summary>
    /// Redeclares every Field20 member with new, using the same DispIds, accessors and order, and
    /// then appends Status. Its slots therefore match Field20's layout up to Status. A caller
    /// holding a Field reaches all of them without casting to Field20.
    /// </summary>
    [Guid("00000569-0000-0010-8000-00AA006D2EA4")]
    [TypeLibType(((short)(4288)))]
    [ComImport()]
    [DefaultMember("Value")]
    public interface Field : Field20 {
        
        [DispId(500)]
        new Properties Properties {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(500)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(1109)]
        [ComAliasName("JalvoVan.Std.Interop.Microsoft.ADODB.ADO_LONGPTR")]
        new int ActualSize {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1109)]
            [return: ComAliasName("JalvoVan.Std.Interop.Microsoft.ADODB.ADO_LONGPTR")]
            get;
        }
        
        [DispId(1114)]
        new int Attributes {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1114)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1114)]
            [param: In()]
            set;
        }
        
        [DispId(1103)]
        [ComAliasName("JalvoVan.Std.Interop.Microsoft.ADODB.ADO_LONGPTR")]
        new int DefinedSize {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1103)]
            [return: ComAliasName("JalvoVan.Std.Interop.Microsoft.ADODB.ADO_LONGPTR")]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1103)]
            [param: In()]
            [param: ComAliasName("JalvoVan.Std.Interop.Microsoft.ADODB.ADO_LONGPTR")]
            set;
        }
        
        [DispId(1100)]
        new string Name {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1100)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(1102)]
        new DataTypeEnum Type {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1102)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1102)]
            [param: In()]
            set;
        }
        
        [DispId(0)]
        new object Value {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        
        [DispId(1112)]
        new byte Precision {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1112)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1112)]
            [param: In()]
            set;
        }
        
        [DispId(1113)]
        new byte NumericScale {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1113)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1113)]
            [param: In()]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1107)]
        new void AppendChunk(
                        [MarshalAs(UnmanagedType.Struct)] [In()] object Data);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1108)]
        [return: MarshalAs(UnmanagedType.Struct)]
        new object GetChunk(
                        [In()] int Length);
        
        [DispId(1104)]
        new object OriginalValue {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1104)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }
        
        [DispId(1105)]
        new object UnderlyingValue {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1105)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }
        
        [DispId(1115)]
        new object DataFormat {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1115)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1115)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }
        
        /// <summary>
        /// Returned as int, so compare it with FieldStatusEnum after a cast, for example Status ==
        /// (int)FieldStatusEnum.adFieldOK. The pending members are single bits above every small
        /// code, so Status &amp; (int)FieldStatusEnum.adFieldPendingChange isolates that bit
        /// whatever small code sits beside it.
        /// </summary>
        [DispId(1116)]
        int Status {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1116)]
            get;
        }
    }
    
    /// <summary>
    /// Every member except adFldUnspecified is a single power-of-two bit, so members combine with |
    /// and are tested with &amp;. For example, 4 | 32 = 36 is updatable and nullable. No member
    /// uses 1, 1024 or 2048.
    /// </summary>
    [Guid("00000525-0000-0010-8000-00AA006D2EA4")]
    public enum FieldAttributeEnum {
        
        /// <summary>
        /// Equals -1, every bit set in two's complement, so x &amp; -1 == x and a bit test against
        /// it tells nothing. Compare it with == instead. It is the default Attrib for _Append and
        /// Append.
        /// </summary>
        [TypeLibVar(((short)(64)))]
        adFldUnspecified = -1,
        
        adFldMayDefer = 2,
        
        adFldUpdatable = 4,
        
        adFldUnknownUpdatable = 8,
        
        adFldFixed = 16,
        
        adFldIsNullable = 32,
        
        adFldMayBeNull = 64,
        
        adFldLong = 128,
        
        adFldRowID = 256,
        
        adFldRowVersion = 512,
        
        adFldCacheDeferred = 4096,
        
        adFldIsChapter = 8192,
        
        adFldNegativeScale = 16384,
        
        adFldKeyColumn = 32768,
        
        adFldIsRowURL = 65536,
        
        adFldIsDefaultStream = 131072,
        
        adFldIsCollection = 262144,
    }
    
    /// <summary>
    /// Codes from 0 to 26 are plain numbers to compare with == and skip 1 and 14. The members from
    /// 65536 upward are single bits, each double the one before, with the lowest far above 26.
    /// OR-ing one with a small code, as in 65536 | 2 = 65538, leaves both recoverable: mask with
    /// 65535 for the code and with the bit for the flag.
    /// </summary>
    [Guid("0000057E-0000-0010-8000-00AA006D2EA4")]
    public enum FieldStatusEnum {
        
        adFieldOK = 0,
        
        adFieldCantConvertValue = 2,
        
        adFieldIsNull = 3,
        
        adFieldTruncated = 4,
        
        adFieldSignMismatch = 5,
        
        adFieldDataOverflow = 6,
        
        adFieldCantCreate = 7,
        
        adFieldUnavailable = 8,
        
        adFieldPermissionDenied = 9,
        
        adFieldIntegrityViolation = 10,
        
        adFieldSchemaViolation = 11,
        
        adFieldBadStatus = 12,
        
        adFieldDefault = 13,
        
        adFieldIgnore = 15,
        
        adFieldDoesNotExist = 16,
        
        adFieldInvalidURL = 17,
        
        adFieldResourceLocked = 18,
        
        adFieldResourceExists = 19,
        
        adFieldCannotComplete = 20,
        
        adFieldVolumeNotFound = 21,
        
        adFieldOutOfSpace = 22,
        
        adFieldCannotDeleteSource = 23,
        
        adFieldReadOnly = 24,
        
        adFieldResourceOutOfScope = 25,
        
        adFieldAlreadyExists = 26,
        
        adFieldPendingInsert = 65536,
        
        adFieldPendingDelete = 131072,
        
        adFieldPendingChange = 262144,
        
        adFieldPendingUnknown = 524288,
        
        adFieldPendingUnknownDelete = 1048576,
    }
    
    /// <summary>
    /// Both members are negative, so neither equals any position counted up from zero. They are
    /// distinct values, not bits meant to be combined.
    /// </summary>
    public enum FieldEnum {
        
        adDefaultStream = -1,
        
        adRecordURL = -2,
    }
}
