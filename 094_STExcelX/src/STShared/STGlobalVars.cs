// Shared VB module of the JalvoVan Office add-ins: compiled into STExcelX (094) and STWord (026), each in its own namespace.
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

[assembly: InternalsVisibleTo("Enterprise.Tests")]

#if STWORD
namespace STWord
#else
namespace STExcelX
#endif
{
    /// <summary>
    /// The PLM client objects of the running integration and the active document's description.
    /// </summary>
    [StandardModule]
    internal sealed class STGlobalVars
    {
        public const int NULL_OBJ_ID = -2147483647;
        public static object goSmartApp;
        public static object goSmEng;
        public static object goSmSes;
        public static object goSmCADInt;
        public static string ApplicationName = "";
        public static bool ST_OutOfProcess;
        public static bool gST_IntegrationActive;
        public static bool gST_AlwaysActivateState;
        public static bool gInLFC;

        public static bool ST_NoFile()
        {
            return STOfficeShared.ActiveDocument() == null;
        }

        /// <summary>VB boolean: -1 when the active document is read-only, else 0.</summary>
        public static int ST_FileReadOnly()
        {
            return ((dynamic)STOfficeShared.ActiveDocument()).ReadOnly ? -1 : 0;
        }

        public static string ST_ActiveFileFullName()
        {
            object doc = STOfficeShared.ActiveDocument();
            return doc == null ? "" : Conversions.ToString(((dynamic)doc).FullName ?? "");
        }

        /// <summary>One record naming the active document, the form every CAD interface call takes.</summary>
        public static void ST_SetUpFileDescription(ref object RecList)
        {
            NewLateBinding.LateCall(RecList, null, "AddHeader", new object[] { "FILE_NAME", 255, 1 }, null, null, null, true);
            NewLateBinding.LateCall(RecList, null, "AddHeader", new object[] { "OBJECT_ID", 4, 2 }, null, null, null, true);
            NewLateBinding.LateCall(RecList, null, "AddHeader", new object[] { "CLASS_ID", 2, 2 }, null, null, null, true);
            if (Conversions.ToInteger(NewLateBinding.LateGet(RecList, null, "RecordCount", new object[0], null, null, null)) == 0)
                NewLateBinding.LateCall(RecList, null, "AddRecord", new object[0], null, null, null, true);
            NewLateBinding.LateSet(RecList, null, "Value", new object[] { "FILE_NAME", 0, ST_ActiveFileFullName() }, null, null);
            NewLateBinding.LateSet(RecList, null, "ValueAsInteger", new object[] { "OBJECT_ID", 0, NULL_OBJ_ID }, null, null);
            NewLateBinding.LateSet(RecList, null, "ValueAsSmallInt", new object[] { "CLASS_ID", 0, (short)(-32767) }, null, null);
        }

        /// <summary>Object id and class id of the active document in the vault; 0 when it is found there.</summary>
        public static short FindSmObject(ref int ObjectId, ref short ClassId)
        {
            object RecList = NewLateBinding.LateGet(goSmartApp, null, "NewRecordList", new object[0], null, null, null);
            ST_SetUpFileDescription(ref RecList);
            object[] Args = new object[] { RecList, ObjectId, ClassId };
            bool[] CopyBack = new bool[] { false, true, true };
            short Result = Conversions.ToShort(NewLateBinding.LateGet(goSmCADInt, null, "FindObject", Args, null, null, CopyBack));
            if (CopyBack[1]) ObjectId = Conversions.ToInteger(Args[1]);
            if (CopyBack[2]) ClassId = Conversions.ToShort(Args[2]);
            return Result;
        }

        /// <summary>True when the active document lies in the integration's temporary folder (a viewed copy).</summary>
        public static bool CheckTempDir()
        {
            string TempDir = Conversions.ToString(NewLateBinding.LateGet(goSmCADInt, null, "GetTemporaryFolder", new object[0], null, null, null));
            string FileName = ST_ActiveFileFullName();
            return Strings.Len(TempDir) > 0 && Strings.Len(FileName) > 0
                && Strings.InStr(FileName, TempDir.TrimEnd('\\', '/'), CompareMethod.Text) == 1;
        }

        public static void SetMainWindowHandle()
        {
            uint Handle = unchecked((uint)Process.GetCurrentProcess().MainWindowHandle.ToInt64());
            NewLateBinding.LateCall(goSmCADInt, null, "SetMainWindowHandle", new object[] { Handle }, null, null, null, true);
        }

        public static void ST_FileOpen(ref string FileName)
        {
            if (Strings.Len(FileName) == 0)
                return;
            object Docs = NewLateBinding.LateGet(STOfficeShared.gobjAppInstance, null, ApplicationName == "Microsoft Word" ? "Documents" : "Workbooks", new object[0], null, null, null);
            NewLateBinding.LateCall(Docs, null, "Open", new object[] { FileName }, null, null, null, true);
        }

        /// <summary>Closes the active document; "NoSave" drops its changes.</summary>
        public static void ST_FileClose(ref string SaveOption)
        {
            object Doc = STOfficeShared.ActiveDocument();
            if (Doc == null)
                return;
            if (SaveOption == "NoSave")
                NewLateBinding.LateCall(Doc, null, "Close", new object[] { false }, null, null, null, true);
            else
                NewLateBinding.LateCall(Doc, null, "Close", new object[0], null, null, null, true);
        }
    }
}
