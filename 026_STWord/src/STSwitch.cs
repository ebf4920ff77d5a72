using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
#if STWORD
namespace STWord
#else
namespace STExcelX
#endif
{
    internal sealed class STSwitch
    {
        public static void Switch()
        {
            object objSwitchApp;
            STGlobalFunc.ST_CursorWait();
            // Reuses a running JalvoVan.Application instance when one is registered; otherwise a
            // new instance is created below.
            try
            {
                objSwitchApp = RuntimeHelpers.GetObjectValue(Interaction.GetObject(null, "JalvoVan.Application"));
            }
            catch (System.Exception)
            {
                objSwitchApp = null;
            }
            if (objSwitchApp == null)
            {
                objSwitchApp = RuntimeHelpers.GetObjectValue(Interaction.CreateObject("JalvoVan.Application", ""));
            }
            object[] Args = new object[] { RuntimeHelpers.GetObjectValue(STGlobalVars.goSmSes) };
            bool[] CopyBack = new bool[] { true };
            // The session is passed by reference so the callee can replace it, and the global
            // keeps whatever comes back.
            NewLateBinding.LateCall(objSwitchApp, null, "InitializeJalvoVanSession", Args, null, null, CopyBack, true);
            if (CopyBack[0])
            {
                STGlobalVars.goSmSes = RuntimeHelpers.GetObjectValue(Args[0]);
            }
            NewLateBinding.LateCall(objSwitchApp, null, "Show", new object[0], null, null, null, true);
            // Releases this COM reference once the window is shown, so the add-in does not keep
            // the application alive.
            Marshal.ReleaseComObject(RuntimeHelpers.GetObjectValue(objSwitchApp));
            STGlobalFunc.ST_CursorNormal();
        }
    }
}
