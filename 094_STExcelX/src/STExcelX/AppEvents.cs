/*
 * Forwards Excel's workbook events to the integration: opening a workbook calls STOpen.ExecOpen
 * and activating one calls STMenu.ST_EnableMenu. Assigning App moves both handlers onto the new
 * application, which STActivate does once the session is active.
 */
using Microsoft.Office.Interop.Excel;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace STExcelX
{
    /// <summary>
    /// Excel's application events while the integration is active: an opened workbook gets its PLM
    /// properties, an activated one refreshes the JalvoVan menu.
    /// </summary>
    public class AppEvents
    {
        [AccessedThroughProperty("App")]
        private Microsoft.Office.Interop.Excel.Application _App;
        public virtual Microsoft.Office.Interop.Excel.Application App
        {
            [DebuggerNonUserCode]
            get
            {
                return _App;
            }
            [DebuggerNonUserCode]
            set
            {
                // Unhooking the previous application first keeps each event from reaching these
                // handlers twice; assigning null only unhooks.
                if (_App != null)
                {
                    _App.WorkbookOpen -= App_WorkbookOpen;
                    _App.WorkbookActivate -= App_WorkbookActivate;
                }
                _App = value;
                if (_App != null)
                {
                    _App.WorkbookOpen += App_WorkbookOpen;
                    _App.WorkbookActivate += App_WorkbookActivate;
                }
            }
        }

        private void App_WorkbookOpen(Workbook Wb)
        {
            STOpen.ExecOpen();
        }

        /// <summary>
        /// The workbook argument is not used; the menu refresh runs on every activation.
        /// </summary>
        private void App_WorkbookActivate(Workbook Wb)
        {
            STMenu.ST_EnableMenu();
        }
    }
}
