/*
 * Starts the ECR information report: Perform wraps the session and incoming record list in an
 * ECRInformation hook, stores it in PLMDBHook, then runs the base Perform.
 */
using System;
using System.Windows.Forms;

using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;

namespace JalvoVan.Std.Reports.GUI.Windows
{
	internal class ECRInformationStarter : StandardReportStarter
	{
		public ECRInformationStarter(Form formToOpen, string sLanguageID) : base(formToOpen, sLanguageID)
		{
		}

		public void Perform(Interop.JalvoVan.SmApplic.ISmSession smSession, Interop.JalvoVan.SmRecList.ISmRecordList smRecListIn)
		{
			try
			{
				//PLM hook
				PLMDBHook = new ECRInformation(smSession, smRecListIn);
				Perform();
			}
			catch (Exception exc)
			{
				throw exc;
			}
		}
	}
}
