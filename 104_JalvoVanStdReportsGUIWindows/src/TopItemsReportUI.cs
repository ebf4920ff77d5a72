/*
 * This class is the COM entry point for the top-items report. Its constructor prepares DevExpress
 * skins and visual styles. TopItemsReport builds the form from the session's home directory and
 * runs it through a TopItemsStarter with language "en". It then maps the outcome to an
 * ErrorCodeEnum.
 */
using System;
using System.Windows.Forms;
using JalvoVan.Std.Interop.JalvoVan.SmartServerHook;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using System.Runtime.InteropServices;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Solutions.PLMDB;
using DevExpress.Utils;

namespace  JalvoVan.Std.Reports.GUI.Windows
{
	[ComVisible (true)]
	[GuidAttribute("D64629DF-8246-4399-A8FF-D6019F81650B")] 
	public class TopItemsReportUI : ITopItemsUI
	{		
        #region Constructor
        /// <summary>
        /// Form skins are enabled and the custom skin assembly is registered here, so they are in
        /// place before TopItemsReport creates any form.
        /// </summary>
        public TopItemsReportUI()
        {			            
            DevExpress.Skins.SkinManager.EnableFormSkins();
            DevExpress.Skins.SkinManager.Default.RegisterAssembly(typeof(DevExpress.UserSkins.JalvoVanStdUISkins).Assembly);
            Application.EnableVisualStyles();
        }
        #endregion

        #region ITopItemsUI Members
        [ComVisible(true)]
        public ErrorCodeEnum TopItemsReport(ISmSession smSession, ISmRecordList smRecListIn)
        {
            try
            {
                TopItemsStarter starter = new TopItemsStarter(new TopItemsForm(smSession.Config.HomeDirectory), "en");
                starter.Perform(smSession, smRecListIn);
            }
            catch (System.Exception error)
            {
                // An exception from building or running the report is shown through the session
                // and returned as ERROR instead of crossing the COM boundary. OK is returned only
                // when Perform completes.
                JalvoVan.Solutions.PLMDB.Utils.DisplayError(smSession, error);
                return ErrorCodeEnum.ERROR;
            }

            return ErrorCodeEnum.OK;
        }
		#endregion
	}
}
