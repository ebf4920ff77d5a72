using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

#if STWORD
namespace STWord
#else
namespace STExcelX
#endif
{
    [StandardModule]
    internal sealed class STOpen
    {
        public static void ExecOpen()
        {
            if (STGlobalVars.gST_IntegrationActive)
            {
                // True is passed to LoadProps by reference, and nothing is done when the
                // integration is inactive.
                bool transferFromJalvoVan = true;
                STProps.LoadProps(ref transferFromJalvoVan);
            }
        }
    }
}
