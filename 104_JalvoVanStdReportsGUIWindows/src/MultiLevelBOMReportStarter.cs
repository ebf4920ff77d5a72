/*
 * Launches the multi-level BOM report through the standard starter. It wraps the session and
 * record list in a MultiLevelBOM hook before running the shared flow, and it translates the
 * level-display radio captions.
 */
using System;
using System.Windows.Forms;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Solutions.Infrastructure;

namespace JalvoVan.Std.Reports.GUI.Windows
{
	internal class MultiLevelBOMReportStarter : JalvoVan.Std.Reports.GUI.Windows.StandardReportStarter
	{

		public MultiLevelBOMReportStarter(Form formToOpen, string sLanguageID) : base(formToOpen, sLanguageID)
		{
		}

		public void Perform(ISmSession smSession, ISmRecordList smRecListIn)
		{
			try
			{
				// The hook must be set before the inherited Perform() runs, since that flow works
				// through PLMDBHook.
				PLMDBHook = new MultiLevelBOM(smSession, smRecListIn);
				Perform();
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		public override void SetNLSControlCaptions(Control formControl, string languaugeId)
		{
			try
			{
				base.SetNLSControlCaptions(formControl, languaugeId);

				SmTranslator translator = new SmTranslator();
				// Gui must be a MultiLevelBOMForm or this cast throws. The item's current
				// description, a key set in the designer, is passed with an English text to look
				// up the "RBT" caption.
				string sCaption = translator.GetCaption( "RBT", "jalvovan.std.NLS.Controls.PLMDB", ((MultiLevelBOMForm)Gui).LevelsRadioGroup.Properties.Items[0].Description, "Number (1, 2, 3, ...)", "Controls", this.LanguageID );
				((MultiLevelBOMForm)Gui).LevelsRadioGroup.Properties.Items[0].Description = sCaption;
				// Items[1] is the asterisk option, matching the order added in the form's designer
				// code.
				sCaption = translator.GetCaption( "RBT", "jalvovan.std.NLS.Controls.PLMDB", ((MultiLevelBOMForm)Gui).LevelsRadioGroup.Properties.Items[1].Description, "Asterisk (*, **, ***, ...)", "Controls", this.LanguageID );
				((MultiLevelBOMForm)Gui).LevelsRadioGroup.Properties.Items[1].Description = sCaption;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
	}
}
