// Shared VB module of the JalvoVan Office add-ins: compiled into STExcelX (094) and STWord (026), each in its own namespace.
using Microsoft.VisualBasic.CompilerServices;

#if STWORD
namespace STWord
#else
namespace STExcelX
#endif
{
    [StandardModule]
    internal sealed class STFileExplorer
    {
        /// <summary>Opens the integration's files explorer screen for this host.</summary>
        public static void FileExplorer()
        {
            STGlobalVars.SetMainWindowHandle();
            object GUIStore = NewLateBinding.LateGet(STGlobalVars.goSmCADInt, null, "IntegrationGUIStore", new object[0], null, null, null);
            NewLateBinding.LateCall(GUIStore, null, "OpenFilesExplorer", new object[] { STGlobalVars.ApplicationName }, null, null, null, true);
        }
    }
}
