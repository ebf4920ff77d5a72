// Replacement for the parts of the ADO interop (msado15.dll, under JalvoVan.Std.Interop.Microsoft.ADODB)
// that part 078 leaves out: the interfaces its coclasses and fields name, as type declarations.
// ADO itself (a Windows COM server) is not rebuilt; the coclasses stay bound to it.
using System;
using System.Runtime.InteropServices;

namespace JalvoVan.Std.Interop.Microsoft.ADODB
{
    [ComImport, Guid("00000534-0000-0010-8000-00AA006D2EA4"), TypeLibType((short)4288)]
    public interface _ADO { }

    [ComImport, Guid("00000504-0000-0010-8000-00AA006D2EA4"), TypeLibType((short)4288)]
    public interface Properties { }

    /// <summary>
    /// Recordset, Properties and Parameter declare no members in this stub, unlike the ADO
    /// interfaces of those names, so they can be named as types but not called.
    /// </summary>
    [ComImport, Guid("0000050E-0000-0010-8000-00AA006D2EA4"), TypeLibType((short)4288)]
    public interface Recordset { }

    [ComImport, Guid("0000050C-0000-0010-8000-00AA006D2EA4"), TypeLibType((short)4288)]
    public interface Parameter { }

    [ComImport, Guid("0000054D-0000-0010-8000-00AA006D2EA4"), TypeLibType((short)4288)]
    public interface Fields20 { System.Collections.IEnumerator GetEnumerator(); }

    [ComImport, Guid("B08400BD-F9D1-4D02-B856-71D5DBA123E9"), TypeLibType((short)4288)]
    public interface _Command : Command25 { }

    [ComImport, Guid("B08400BD-F9D1-4D02-B856-71D5DBA123E9"), CoClass(typeof(CommandClass))]
    public interface Command : _Command { }

    [ComVisible(false), TypeLibType((short)16)]
    public interface ConnectionEvents_Event { }

    [ComImport, Guid("00001550-0000-0010-8000-00AA006D2EA4"), TypeLibType((short)4288)]
    public interface _Connection : Connection15 { void Cancel(); }

    [ComImport, Guid("00001550-0000-0010-8000-00AA006D2EA4"), CoClass(typeof(ConnectionClass))]
    public interface Connection : _Connection, ConnectionEvents_Event { }

    [ComImport, Guid("00000565-0000-0010-8000-00AA006D2EA4"), TypeLibType((short)4288)]
    public interface _Stream { }

    [ComImport, Guid("00000565-0000-0010-8000-00AA006D2EA4"), CoClass(typeof(StreamClass))]
    public interface Stream : _Stream { }

    [ComImport, Guid("00000566-0000-0010-8000-00AA006D2EA4"), ClassInterface(ClassInterfaceType.None)]
    public class StreamClass : _Stream, Stream { }

    /// <summary>
    /// Only four ADO data types appear here; ADO's DataTypeEnum has many more, such as adSmallInt
    /// and adDate.
    /// </summary>
    public enum DataTypeEnum { adEmpty = 0, adInteger = 3, adBSTR = 8, adVarChar = 200 }
    public enum ParameterDirectionEnum { adParamUnknown = 0, adParamInput = 1, adParamOutput = 2, adParamInputOutput = 3, adParamReturnValue = 4 }
    public enum SchemaEnum { adSchemaTables = 20, adSchemaColumns = 4 }
    public enum ResyncEnum { adResyncUnderlyingValues = 1, adResyncAllValues = 2 }
    public enum ConnectModeEnum { adModeUnknown = 0, adModeRead = 1, adModeWrite = 2, adModeReadWrite = 3 }
    [Flags] public enum RecordCreateOptionsEnum { adCreateCollection = 8192, adCreateStructDoc = -2147483648, adCreateNonCollection = 0, adOpenIfExists = 33554432, adCreateOverwrite = 67108864, adFailIfNotExists = -1 }
    [Flags] public enum RecordOpenOptionsEnum { adOpenRecordUnspecified = -1, adOpenSource = 8388608, adOpenOutput = 8388608, adOpenAsync = 4096, adDelayFetchStream = 16384, adDelayFetchFields = 32768, adOpenExecuteCommand = 65536 }
}
