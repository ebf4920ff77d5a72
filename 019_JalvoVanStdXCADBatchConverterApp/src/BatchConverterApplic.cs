/*
 * Starts the batch converter as a Windows Forms application: it creates the manager and the form,
 * passes both to the UI logic object, and runs the form only if that object's Init succeeds.
 */
using System;
using System.Windows.Forms;
using JalvoVan.Std.XCAD.BatchConverter.Common;
using JalvoVan.Std.XCAD.BatchConverter.UI;
using JalvoVan.Std.XCAD.BatchConverter.UILogic;

namespace JalvoVan.Std.XCAD.BatchConverter.Applic
{
    static class BatchConverterApplic
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            
            JalvoVan.Std.XCAD.BatchConverter.Common.IBatchConverterManager batchConverterManager = new BatchConverterManager();
            JalvoVan.Std.XCAD.BatchConverter.UI.IBatchConverterUI uiForm = new JalvoVan.Std.XCAD.BatchConverter.UI.BatchConverterUI();

            // In this method, the form and the manager are linked only through this object.
            JalvoVan.Std.XCAD.BatchConverter.UILogic.BatchConverterUILogic uILogic = new JalvoVan.Std.XCAD.BatchConverter.UILogic.BatchConverterUILogic(uiForm, batchConverterManager);
            // A false result ends Main before any message loop starts.
            if (!uILogic.Init())
            {
                return;
            }
            Application.EnableVisualStyles();
            // The cast requires the form created above to be a BatchConverterUI; Run blocks until
            // that form closes.
            Application.Run((BatchConverterUI)uiForm);            
        }
    }
}
