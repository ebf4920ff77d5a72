// Shared VB module of the JalvoVan Office add-ins: compiled into STExcelX (094) and STWord (026), each in its own namespace.
using System;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

#if STWORD
namespace STWord
#else
namespace STExcelX
#endif
{
    /// <summary>
    /// Start of the integration: the JalvoVan application (out of process, "JalvoVan.Application") opens the
    /// session, whose CAD interface service then serves this host's documents.
    /// </summary>
    [StandardModule]
    internal sealed class STActivate
    {
        /// <summary>The host's application events, hooked while the integration is active.</summary>
        public static AppEvents X;
        public static object EventModule;

        public static void Activate()
        {
            if (STGlobalVars.gST_IntegrationActive)
                return;
            try
            {
                // A running JalvoVan application is reused.
                if (STGlobalVars.goSmartApp == null)
                    STGlobalVars.goSmartApp = Interaction.CreateObject("JalvoVan.Application", "");
                object[] Args = new object[] { STGlobalVars.goSmSes };
                bool[] CopyBack = new bool[] { true };
                NewLateBinding.LateCall(STGlobalVars.goSmartApp, null, "InitializeJalvoVanSession", Args, null, null, CopyBack, true);
                if (CopyBack[0])
                    STGlobalVars.goSmSes = RuntimeHelpers.GetObjectValue(Args[0]);
                // No session: the user cancelled the login.
                if (STGlobalVars.goSmSes == null)
                    return;
                STGlobalVars.goSmEng = NewLateBinding.LateGet(STGlobalVars.goSmSes, null, "Engine", new object[0], null, null, null);
                STGlobalVars.goSmCADInt = NewLateBinding.LateGet(STGlobalVars.goSmSes, null, "GetService", new object[] { "SmCad.SmCADInterface" }, null, null, null);
                if (Conversions.ToShort(NewLateBinding.LateGet(STGlobalVars.goSmCADInt, null, "Initialize", new object[] { STGlobalVars.ApplicationName }, null, null, null)) != 0)
                {
                    STGlobalVars.goSmCADInt = null;
                    return;
                }
                STGlobalVars.gST_IntegrationActive = true;
                X = new AppEvents();
                X.App = (dynamic)STOfficeShared.gobjAppInstance;
                STMenu.ST_EnableMenu();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Interaction.MsgBox(Information.Err().Description, MsgBoxStyle.OkOnly, null);
                ProjectData.ClearProjectError();
            }
        }
    }
}
