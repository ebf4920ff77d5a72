// Shared VB class of the JalvoVan Office add-ins: compiled into STExcelX (094) and STWord (026), each in its own namespace.
using System.Reflection;
using Microsoft.VisualBasic;

#if STWORD
namespace STWord
#else
namespace STExcelX
#endif
{
    internal class STAbout
    {
        public void ShowAbout()
        {
            Interaction.MsgBox("JalvoVan integration for " + STGlobalVars.ApplicationName + "\r\nVersion "
                + Assembly.GetExecutingAssembly().GetName().Version.ToString(), MsgBoxStyle.Information, "About JalvoVan");
        }
    }
}
