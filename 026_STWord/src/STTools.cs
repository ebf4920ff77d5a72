using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Runtime.CompilerServices;
#if STWORD
namespace STWord
#else
namespace STExcelX
#endif
{
    internal sealed class STTools
    {
        public static void ClassMng()
        {
            // Alerts stay off while the class management screen is open and are turned back on
            // once the call returns.
            NewLateBinding.LateSet(STOfficeShared.gobjAppInstance, null, "DisplayAlerts", new object[] { false }, null, null);
            STGlobalVars.SetMainWindowHandle();

            object objSTObject;
            objSTObject = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(STGlobalVars.goSmCADInt, null, "IntegrationGUIStore", new object[0], null, null, null));
            object[] Args = new object[] { STGlobalVars.ApplicationName };
            bool[] CopyBack = new bool[] { true };
            // ApplicationName is passed by reference, and any value the screen hands back replaces
            // the global.
            NewLateBinding.LateCall(objSTObject, null, "OpenClassManagementScreen", Args, null, null, CopyBack, true);
            if (CopyBack[0])
            {
                STGlobalVars.ApplicationName = (string)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(Args[0]), typeof(string));
            }

            NewLateBinding.LateSet(STOfficeShared.gobjAppInstance, null, "DisplayAlerts", new object[] { true }, null, null);
            return;
        }
        public static void PropsMng()
        {
            NewLateBinding.LateSet(STOfficeShared.gobjAppInstance, null, "DisplayAlerts", new object[] { false }, null, null);
            STGlobalVars.SetMainWindowHandle();

            object objSTObject;
            objSTObject = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(STGlobalVars.goSmCADInt, null, "IntegrationGUIStore", new object[0], null, null, null));
            // The second argument is passed by value, since its copy-back flag is false, and only
            // the name can be written back.
            object[] Args = new object[] { STGlobalVars.ApplicationName, 3 };
            bool[] CopyBack = new bool[] { true, false };
            NewLateBinding.LateCall(NewLateBinding.LateGet(objSTObject, null, "PropertiesGroupsGUIService", new object[0], null, null, null), null, "OpenGroupTypesTree", Args, null, null, CopyBack, true);
            if (CopyBack[0])
            {
                STGlobalVars.ApplicationName = (string)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(Args[0]), typeof(string));
            }
            // Brings the mapping window forward by a title built from the application name, so a
            // name changed by the call changes which title is looked for.
            STGlobalFunc.ActivateWindow(STGlobalVars.ApplicationName + " Mapping Group Types");

            // An exception in the calls above skips this line and leaves alerts off.
            NewLateBinding.LateSet(STOfficeShared.gobjAppInstance, null, "DisplayAlerts", new object[] { true }, null, null);
            return;
        }
    }
}
