// Shared VB module of the JalvoVan Office add-ins: compiled into STExcelX (094) and STWord (026), each in its own namespace.
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Win32;

#if STWORD
namespace STWord
#else
namespace STExcelX
#endif
{
    [StandardModule]
    internal sealed class STGlobalFunc
    {
        /// <summary>Set to let the next close pass without the check-in on close.</summary>
        public static bool gIgnoreCheckInOnClose;
        /// <summary>Set while a check-in closes the document itself.</summary>
        public static bool gIgnoreCloseOnCheckIn;

        /// <summary>The add-in's registry key under HKCU, as Office registers it.</summary>
        public static string ST_AddInKey()
        {
#if STWORD
            return "Software\\Microsoft\\Office\\Word\\Addins\\STWord.Connect";
#else
            return "Software\\Microsoft\\Office\\Excel\\Addins\\STExcel.Connect";
#endif
        }

        /// <summary>True when the add-in's AlwaysActivate value is 1.</summary>
        public static bool ST_GetAlwaysActivate()
        {
            RegistryKey Reg = Registry.CurrentUser.OpenSubKey(ST_AddInKey(), false);
            if (Reg == null)
                return false;
            return Operators.ConditionalCompareObjectEqual(Reg.GetValue("AlwaysActivate", 0), 1, false);
        }

        /// <summary>The PLM client's installation folder as its setup records it.</summary>
        public static string GetJalvoVanHomeDir()
        {
            return Conversions.ToString(Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\JalvoVan\\JalvoVan", "HomeDir", "") ?? "");
        }

        /// <summary>A value of the session's configuration ("$Local\App\Key" form); empty when none is set.</summary>
        public static string ST_GetConfigSetting(ref string Key)
        {
            if (STGlobalVars.goSmSes == null)
                return "";
            object Config = NewLateBinding.LateGet(STGlobalVars.goSmSes, null, "Config", new object[0], null, null, null);
            return Conversions.ToString(NewLateBinding.LateGet(Config, null, "ReadValueAsString", new object[] { Key, "" }, null, null, null));
        }

        /// <summary>Brings the PLM window of that title forward; a window that is not there is skipped.</summary>
        public static void ActivateWindow(string Title)
        {
            try
            {
                Interaction.AppActivate(Title);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
        }

        public static void ST_CursorWait()
        {
            Cursor.Current = Cursors.WaitCursor;
        }

        public static void ST_CursorNormal()
        {
            Cursor.Current = Cursors.Default;
        }
    }
}
