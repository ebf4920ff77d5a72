using Microsoft.Office.Core;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Stl = System.Threading;

#if STWORD
namespace STWord
#else
namespace STExcelX
#endif
{
    /// <summary>
    /// Shutdown of the integration, called when the add-in deactivates.
    /// </summary>
    [StandardModule()]
    sealed class STDeactivate
    {
        public static void Deactivate()
        {
            CommandBarButton objMenuItem = null;
            object objCmdBar = null;
            CommandBarPopup objMenu = null;
            bool IsEnabled = false;
            // Disable the JalvoVan tool menu button while deactivating.
            objCmdBar = STOfficeShared.gobjAppInstance.GetType().InvokeMember("CommandBars", BindingFlags.GetProperty, null, STOfficeShared.gobjAppInstance, new object[]{ });
            // Named arguments Type and Tag are passed explicitly; a missing popup yields null and
            // the menu steps are skipped.
            objMenu = (CommandBarPopup)(objCmdBar.GetType().InvokeMember("FindControl", BindingFlags.InvokeMethod, null, objCmdBar, new object[]{ MsoControlType.msoControlPopup, "mniJalvoVan" }, null, null, new string[]{ "Type", "Tag" }));

            if (objMenu != null)
                objMenuItem = (CommandBarButton)(objMenu.Controls[1]);
            if (objMenuItem != null)
            {
                // The previous state is kept so the button returns to it afterwards rather than
                // always to enabled.
                IsEnabled = objMenuItem.Enabled;
                objMenuItem.Enabled = false;
            }

            try
            {
                // Only tears down when the integration is active, so a repeat call does no more
                // than toggle the menu and mark the template.
                if (STGlobalVars.gST_IntegrationActive)
                {
                    if (STActivate.X != null)
                    {
                        STActivate.X.App = null;
                        STActivate.X = null;
                    }

                    STActivate.EventModule = null;
                    // Cleared before the services close, so a failure below still leaves the
                    // integration marked inactive.
                    STGlobalVars.gST_IntegrationActive = false;

                    // Close the second work view
                    ST_CloseViews(false);

                    if (STGlobalVars.goSmCADInt != null)
                    {
                        STGlobalVars.goSmCADInt.GetType().InvokeMember("Terminate", BindingFlags.InvokeMethod | BindingFlags.IgnoreReturn, null, STGlobalVars.goSmCADInt, new object[]{ }, null, null, null);
                        STGlobalVars.goSmCADInt = null;
                    }

                    // Close the SmEnv-Session       
                    STGlobalVars.goSmSes.GetType().InvokeMember("Close", BindingFlags.InvokeMethod | BindingFlags.IgnoreReturn, null, STGlobalVars.goSmSes, new object[]{ }, null, null, null);
                    STGlobalVars.goSmSes = null;

                    //  Close the SamrTeam main application
                    if (!STGlobalVars.ST_OutOfProcess)
                        STGlobalVars.goSmEng.GetType().InvokeMember("Terminate", BindingFlags.InvokeMethod | BindingFlags.IgnoreReturn, null, STGlobalVars.goSmEng, new object[]{ }, null, null, null);
                    else
                        Marshal.ReleaseComObject(RuntimeHelpers.GetObjectValue(STGlobalVars.goSmartApp));
                    STGlobalVars.goSmEng = null;
                    STGlobalVars.goSmartApp = null;
                }
                if (objMenuItem != null)
                    objMenuItem.Enabled = IsEnabled;
                if (Operators.CompareString(STGlobalVars.ApplicationName, "Microsoft Word", false) == 0)
                {
                    // Marking the normal template saved keeps Word from asking to save it; the
                    // catch repeats this so it runs even when shutdown fails.
                    object objTemplate = STOfficeShared.gobjAppInstance.GetType().InvokeMember("NormalTemplate", BindingFlags.GetProperty, null, STOfficeShared.gobjAppInstance, new object[]{ });
                    objTemplate.GetType().InvokeMember("Saved", BindingFlags.SetProperty, null, objTemplate, new object[]{ true });
                }
            }
            catch (Exception)
            {
                if (Operators.CompareString(STGlobalVars.ApplicationName, "Microsoft Word", false) == 0)
                {
                    object objTemplate = STOfficeShared.gobjAppInstance.GetType().InvokeMember("NormalTemplate", BindingFlags.GetProperty, null, STOfficeShared.gobjAppInstance, new object[]{ });
                    objTemplate.GetType().InvokeMember("Saved", BindingFlags.SetProperty, null, objTemplate, new object[]{ true });
                }
            }
        }

        public static void ST_CloseViews(bool OnlyMinimize)
        {
            int Cnt, Y;
            object cdo, o, vw;
            if (STGlobalVars.goSmSes == null)
                return;
            cdo = RuntimeHelpers.GetObjectValue(STGlobalVars.goSmSes.GetType().InvokeMember("GetService", BindingFlags.InvokeMethod, null, STGlobalVars.goSmSes, new object[]{ "SmGUISrv.SmGUIServices" }));
            vw = RuntimeHelpers.GetObjectValue(cdo.GetType().InvokeMember("SmViewWindows", BindingFlags.GetProperty, null, cdo, new object[]{ }));
            if (vw != null)
            {
                Cnt = Conversions.ToInteger(vw.GetType().InvokeMember("Count", BindingFlags.GetProperty, null, vw, new object[]{ }));
                Y = checked(Cnt - 1);
                // Walks from the last index down to zero so closing a window does not shift the
                // indexes still to visit; zero windows gives no iterations.
                while (Y >= 0)
                {
                    o = RuntimeHelpers.GetObjectValue(vw.GetType().InvokeMember("Item", BindingFlags.GetProperty, null, vw, new object[]{ Y }));
                    if (OnlyMinimize)
                    {
                        if (o != null)
                            o.GetType().InvokeMember("WindowState", BindingFlags.SetProperty, null, o, new object[]{ 1 });
                    }
                    else
                    {
                        if (o != null)
                            o.GetType().InvokeMember("Close", BindingFlags.InvokeMethod | BindingFlags.IgnoreReturn, null, o, new object[]{ }, null, null, null);
                    }
                    Y = checked(Y + -1);
                }
            }
        }

    }
}
