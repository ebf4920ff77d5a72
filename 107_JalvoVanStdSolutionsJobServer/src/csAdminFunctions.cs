using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Solutions.JobServer
{
    /// <summary>
    /// The administrator's settings, kept in the PLM configuration under $Admin\section\name; a
    /// setting of several values separates them with ';'.
    /// </summary>
    public class csAdminFunctions
    {
        public string GetValueAdminSettingByIndex(string section, string name, int index)
        {
            string value = Globals.SmGlobalSession.Config.ReadValueAsString("$Admin\\" + section + "\\" + name, "");
            string[] values = value.Split(';');
            return index < values.Length ? values[index] : "";
        }
    }
}
