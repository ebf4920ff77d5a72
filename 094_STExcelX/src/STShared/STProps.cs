// Shared VB module of the JalvoVan Office add-ins: compiled into STExcelX (094) and STWord (026), each in its own namespace.
using System;
using Microsoft.Office.Core;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

#if STWORD
namespace STWord
#else
namespace STExcelX
#endif
{
    /// <summary>Copies the vault object's attributes into the active document's custom properties.</summary>
    [StandardModule]
    internal sealed class STProps
    {
        public static void LoadProps(ref bool bTransferFromJalvoVan)
        {
            if (!bTransferFromJalvoVan || !STGlobalVars.gST_IntegrationActive || STGlobalVars.ST_NoFile())
                return;
            int ObjectId = 0;
            short ClassId = 0;
            // A document the vault does not hold has no properties to load.
            if (STGlobalVars.FindSmObject(ref ObjectId, ref ClassId) != 0)
                return;
            object ObjectStore = NewLateBinding.LateGet(STGlobalVars.goSmSes, null, "ObjectStore", new object[0], null, null, null);
            object SmObject = NewLateBinding.LateGet(ObjectStore, null, "RetrieveObject", new object[] { ClassId, ObjectId }, null, null, null);
            object Data = NewLateBinding.LateGet(SmObject, null, "Data", new object[0], null, null, null);
            object Headers = NewLateBinding.LateGet(Data, null, "Headers", new object[0], null, null, null);
            DocumentProperties Props = (DocumentProperties)NewLateBinding.LateGet(STOfficeShared.ActiveDocument(), null, "CustomDocumentProperties", new object[0], null, null, null);
            int Count = Conversions.ToInteger(NewLateBinding.LateGet(Headers, null, "Count", new object[0], null, null, null));
            for (int i = 0; i < Count; i++)
            {
                string Name = Conversions.ToString(NewLateBinding.LateGet(NewLateBinding.LateGet(Headers, null, "ItemByIndex", new object[] { i }, null, null, null), null, "Name", new object[0], null, null, null));
                string Value = Conversions.ToString(NewLateBinding.LateGet(Data, null, "ValueAsString", new object[] { Name }, null, null, null));
                ST_SetDocProperty(Props, Name, Value);
            }
        }

        public static void ST_SetDocProperty(DocumentProperties Props, string Name, string Value)
        {
            foreach (DocumentProperty Prop in Props)
            {
                if (Strings.StrComp(Prop.get_Name(), Name, CompareMethod.Text) == 0)
                {
                    Prop.set_Value(Value);
                    return;
                }
            }
            Props.Add(Name, false, MsoDocProperties.msoPropertyTypeString, Value);
        }
    }
}
