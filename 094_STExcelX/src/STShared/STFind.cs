// Shared VB module of the JalvoVan Office add-ins: compiled into STExcelX (094) and STWord (026), each in its own namespace.
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

#if STWORD
namespace STWord
#else
namespace STExcelX
#endif
{
    /// <summary>
    /// The vault's searches (query editor, by attributes, by example); the documents the user picks come back
    /// as FILE_NAME records and are opened here.
    /// </summary>
    [StandardModule]
    internal sealed class STFind
    {
        public static void QEditor() { Find("QEditor"); }
        public static void QBA() { Find("QBA"); }
        public static void QBE() { Find("QBE"); }

        private static void Find(string QueryType)
        {
            STGlobalVars.SetMainWindowHandle();
            object RecList = NewLateBinding.LateGet(STGlobalVars.goSmartApp, null, "NewRecordList", new object[0], null, null, null);
            NewLateBinding.LateCall(RecList, null, "AddHeader", new object[] { "QUERY_TYPE", 20, 1 }, null, null, null, true);
            NewLateBinding.LateCall(RecList, null, "AddRecord", new object[0], null, null, null, true);
            NewLateBinding.LateSet(RecList, null, "Value", new object[] { "QUERY_TYPE", 0, QueryType }, null, null);
            object[] Args = new object[] { RecList };
            bool[] CopyBack = new bool[] { true };
            short Result = Conversions.ToShort(NewLateBinding.LateGet(STGlobalVars.goSmCADInt, null, "FindObjects", Args, null, null, CopyBack));
            if (CopyBack[0])
                RecList = Args[0];
            if (Result != 0)
                return;
            int Count = Conversions.ToInteger(NewLateBinding.LateGet(RecList, null, "RecordCount", new object[0], null, null, null));
            for (int i = 0; i < Count; i++)
            {
                string FileName = Conversions.ToString(NewLateBinding.LateGet(RecList, null, "Value", new object[] { "FILE_NAME", i }, null, null, null));
                STGlobalVars.ST_FileOpen(ref FileName);
            }
        }
    }
}
