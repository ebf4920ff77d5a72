/*
 * Exposes the multi-level BOM report to COM callers. The constructor prepares skins and visual
 * styles once, and each call builds a form and starter, runs the report, and turns the outcome
 * into an ErrorCodeEnum.
 */
using System;

using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmartServerHook;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;

namespace JalvoVan.Std.Reports.GUI.Windows 
{

	[System.Runtime.InteropServices.ComVisible( true )]
	[System.Runtime.InteropServices.Guid( "313DCF31-CD27-4038-A611-98501ED576D5" )]
	public class MultiLevelBOMReportUI : JalvoVan.Std.Interop.JalvoVan.SmartServerHook.IMultiLevelBOMReportUI
	{
		public MultiLevelBOMReportUI()
		{
			// Skinning and visual styles are set up here, before any form exists, so later windows
			// pick them up.
			DevExpress.Skins.SkinManager.EnableFormSkins();
			DevExpress.Skins.SkinManager.Default.RegisterAssembly( typeof( DevExpress.UserSkins.JalvoVanStdUISkins).Assembly );
			System.Windows.Forms.Application.EnableVisualStyles();
		}

		[System.Runtime.InteropServices.ComVisible(true)]
		public ErrorCodeEnum MultiLevelBOMReport(ISmSession smSession, ISmRecordList smRecListIn)
		{		
			try 
			{
				// The form takes its home directory from the session config, and the language id
				// passed in is fixed at "en".
				MultiLevelBOMReportStarter reportStarter = new MultiLevelBOMReportStarter(new JalvoVan.Std.Reports.GUI.Windows.MultiLevelBOMForm(smSession.Config.HomeDirectory), "en");
				reportStarter.Perform( smSession, smRecListIn );				
			} 
			catch (Exception e) 
			{
				// Any failure is shown to the user and reported as ERR_OPERATION rather than
				// thrown across the COM boundary.
				JalvoVan.Solutions.PLMDB.Utils.DisplayError(smSession, e);
				return ErrorCodeEnum.ERR_OPERATION;
			}
			return ErrorCodeEnum.ERR_SUCCESS;
		}
	}
}
