// Shared VB module of the JalvoVan Office add-ins: compiled into STExcelX (094) and STWord (026), each in its own namespace.
using System;
using System.Runtime.CompilerServices;
using Microsoft.Office.Core;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

#if STWORD
namespace STWord
#else
namespace STExcelX
#endif
{
    /// <summary>Saves the active document and hands it, with its properties, to the vault.</summary>
    [StandardModule]
    internal sealed class STSave
    {
        public static bool Save()
        {
            bool SaveAsDialog = false;
            return Conversions.ToBoolean(SaveIt(ref SaveAsDialog));
        }

        public static bool SaveAs()
        {
            bool SaveAsDialog = true;
            return Conversions.ToBoolean(SaveIt(ref SaveAsDialog));
        }

        /// <summary>True when the document was written and the vault took it.</summary>
        public static object SaveIt(ref bool SaveAsDialog)
        {
            if (STGlobalVars.ST_NoFile())
                return false;
            STOfficeShared.SetActiveDoc();
            dynamic Doc = STOfficeShared.ActiveDoc;
            if (SaveAsDialog)
            {
                // The host's own Save As dialog; cancelling it saves nothing.
                object Dialog = NewLateBinding.LateGet(NewLateBinding.LateGet(STOfficeShared.gobjAppInstance, null, "Dialogs", new object[0], null, null, null),
                    null, "Item", new object[] { STGlobalVars.ApplicationName == "Microsoft Word" ? 84 : 5 }, null, null, null);
                if (!Conversions.ToBoolean(NewLateBinding.LateGet(Dialog, null, "Show", new object[0], null, null, null)))
                    return false;
            }
            else
            {
                Doc.Save();
            }
            STGlobalVars.SetMainWindowHandle();
            object RecList = NewLateBinding.LateGet(STGlobalVars.goSmartApp, null, "NewRecordList", new object[0], null, null, null);
            STGlobalVars.ST_SetUpFileDescription(ref RecList);
            // The document's own properties go with it as further columns; the file description set above
            // stays as it is (loaded PLM properties carry the bare file name and the object's ids).
            foreach (DocumentProperty Prop in (DocumentProperties)Doc.CustomDocumentProperties)
            {
                if (Array.IndexOf(new[] { "FILE_NAME", "OBJECT_ID", "CLASS_ID" }, Prop.get_Name().ToUpperInvariant()) >= 0)
                    continue;
                NewLateBinding.LateCall(RecList, null, "AddHeader", new object[] { Prop.get_Name(), 255, 1 }, null, null, null, true);
                NewLateBinding.LateSet(RecList, null, "Value", new object[] { Prop.get_Name(), 0, Conversions.ToString(Prop.get_Value()) }, null, null);
            }
            object[] Args = new object[] { RecList };
            short Result = Conversions.ToShort(NewLateBinding.LateGet(STGlobalVars.goSmCADInt, null, "Save", Args, null, null, new bool[] { true }));
            return Result == 0;
        }
    }
}
