/*
 * Option dialog holding a text field for a storage path. Cancelling puts the remembered path back
 * into the field, and checkPath validates a candidate directory.
 */
using System;
using com.ms.vjsharp.lang;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
namespace com.quavanex.enovtranslationservices.controllers
{
	#region CATIA Usage
	#endregion CATIA Usage

	#region CATIA Members
	public class ENOVTranslationConfig:CATUserDialog
	{
		public CATOptionPanel optionPanel;
		public CATTextField TSStorePath;
		public CATLabel rootURILabel;
		private System.String _name;
		private System.String _settingName;
		private CATSetting _settings;
		private System.String storePath;

		#region Methods
		public  ENOVTranslationConfig()
		{
			_name = "";
		}

		public override void  onCancel(CATDialog iDialog, CATNotification iNotification, System.Object iData)
		{
			// Discards any edits by resetting the field to the remembered storePath.
			TSStorePath.setText(storePath);
		}

		/// <summary>
		/// Checks existence, then directory, then write permission, throwing FileNotFoundException,
		/// InvalidObjectException or IOException respectively; each message is the path followed by
		/// catalog text.
		/// </summary>
		private void  checkPath(System.String path)
		{
			CATMessageCatalog catalog = CATSession.getCurrentSession().getMessageCatalog();
			
			java.io.File fd = new java.io.File(path);
			if (!fd.exists())
				throw new java.io.FileNotFoundException(path + catalog.get("TranslationConfig","Error.NotFound"));
			if (!fd.isDirectory())
				throw new java.io.InvalidObjectException(path + catalog.get("TranslationConfig","Error.NotDir"));
			
			java.io.File fw = new java.io.File(path);
			
			if (!fw.canWrite())
				throw new java.io.IOException(path + catalog.get("TranslationConfig","Error.NotWritable"));
		}
		#endregion
	}
	#endregion
}
