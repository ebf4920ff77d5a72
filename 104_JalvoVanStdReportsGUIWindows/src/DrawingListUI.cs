/*
 * Exposes the drawing list report to COM callers. The constructor enables DevExpress form skins,
 * registers the skin assembly and turns on visual styles. DrawingListReport builds a
 * DrawingListForm for the session's home directory and hands it to a DrawingListStarter with
 * language "en", which runs it for the given records. Any exception is shown through the session
 * and becomes smcUIError; otherwise smcOK is returned.
 */
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmartServerHook;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Reports.GUI.Windows;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.UserSkins;

namespace JalvoVan.Std.Reports.GUI.Windows
{
    [ComVisible(true), GuidAttribute("63F02317-C820-4b64-958C-AD8469B8C0C5")]
    public class DrawingListUI : IDrawingListUI
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DrawingListUI"/> class.
        /// </summary>
        public DrawingListUI()
        {
            SkinManager.EnableFormSkins();
            SkinManager.Default.RegisterAssembly(typeof(JalvoVanStdUISkins).Assembly);
            Application.EnableVisualStyles();
        }
        #endregion

        #region Public methods

        [ComVisible(true)]
        public ErrorCodeEnum DrawingListReport(ISmSession smSession, ISmRecordList smRecListIn)
        {
            try
            {
                DrawingListStarter starterInstance = new DrawingListStarter(
                    new DrawingListForm(smSession.Config.HomeDirectory),
                    "en");
                starterInstance.Perform(smSession, smRecListIn);
            }
            catch (Exception exc)
            {
                JalvoVan.Solutions.PLMDB.Utils.DisplayError(smSession, exc);
                // No exception reaches the COM caller; the return code alone signals the failure.
                return ErrorCodeEnum.smcUIError;
            }

            return ErrorCodeEnum.smcOK;
        }
        #endregion
    }
}
