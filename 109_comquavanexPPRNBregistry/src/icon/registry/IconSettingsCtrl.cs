/*
 * Edits a table that pairs icon names with types: two text fields hold an icon and a type, and the
 * table shows rows from an IconsSettingsModel. Selecting exactly one row copies its cells into the
 * fields and remembers its key in _currentModify, which onUpdate then overwrites. Adding, deleting
 * and updating each change the model and then call saveDatas. Toolbar commands are dispatched by
 * command string, and onAfterSubmit reloads the icon table once after a submit.
 */
using System;
using java.util;

using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.catjwsinfra.catjwsitype;
using com.quavanex.PPRNBbase;
using com.quavanex.PPRNBbase.icon;
using com.quavanex.PPRNBregistry.icon.registry.model;
using com.quavanex.PPRNBregistry.icon.registry.toolbar;

namespace com.quavanex.PPRNBregistry.icon.registry
{
	public partial class IconSettingsCtrl : CATUserDialog
	{
		/// <summary>
		/// Declared new, hiding any inherited _trace of the same name.
		/// </summary>
		new public static CATIMonitor _trace = CATMonitorServices.createMonitor("PPRNBregistry.IconSettingsCtrl");
		private const string COMPONENT_NAME = "IconSettingsCtrl";
		public CATOptionPanel _option = null;
		public CATTable settings = null;
		public CATTextField qIcon = null;
		public CATTextField qType = null;
		private IconsSettingsModel _model = null;
		public CATButton tEdit = null;
		public CATButton tUpdate = null;
		public CATButton tModify = null;
		/// <summary>
		/// Key of the row being edited, set only when a single row is selected and cleared on
		/// delete or on an empty or multiple selection.
		/// </summary>
		private string _currentModify = null;
		private Hashtable _type2icon = null;
		private Vector _types = null;

		public IconSettingsCtrl(CATDialog iParent, string iName, string iXMLDlg)
            : base(iParent, iName, iXMLDlg)
		{}
		public IconSettingsCtrl()
		{}

		public virtual string getSettingsName()
		{
			return "IconsMTSettings";
		}

		public virtual void onCreate(CATDialog iSource, CATNotification iNotification, object iData)
		{
			onInit(iSource,iNotification,iData);
		}

		public virtual void OnToolBarCommand(CATDialog iDialog, CATNotification iNotification, object iData)
		{
			// Commands are matched exactly; an unrecognised command does nothing.
			CATMenuNotification qi_info = (CATMenuNotification)iNotification;

			if ("bt_Save".Equals(qi_info.getCommand()))
				saveDatas(iDialog,iNotification,iData);
			else if ("bt_Delete".Equals(qi_info.getCommand()))
				onDelete(iDialog,iNotification,iData);
			else if ("bt_Modify".Equals(qi_info.getCommand()))
				onModify(iDialog,iNotification,iData);
			else if ("bt_Undo".Equals(qi_info.getCommand()))
				onExit(iDialog,iNotification,iData);
			else if ("bt_Default".Equals(qi_info.getCommand()))
				onDefault(iDialog,iNotification,iData);
		}

		public virtual void addAction(CATDialog iDialog, CATNotification iNotification, object iData)
		{
			// A row is added only when both fields are non-empty; the fields are cleared either
			// way.
			if (getValues()!=null)
				{
				_model.addRow(getValues());
				saveDatas(iDialog,iNotification,iData);
				}
			qIcon.setText("");
			qType.setText("");
		}

		public virtual void onExit(CATDialog iDialog, CATNotification iNotification, object iData)
		{
            // Rebuilds the rows from the stored type-to-icon map and type list, discarding unsaved
            // row edits; if either is null the model keeps its rows.
            _model.setDatas(_type2icon, _types);
		}
		public virtual void onDelete(CATDialog iDialog, CATNotification iNotification, object iData)
		{
			string[] qi_selectedKey = settings.getSelectedKeys();
			if (qi_selectedKey!=null && qi_selectedKey.Length>0)
				{
				_model.deleteRows(qi_selectedKey);
				// The selection is cleared because keys are row indices, which shift after a
				// deletion.
				settings.setSelectedKeys(null);
				_currentModify = null;
				saveDatas(iDialog,iNotification,iData);
				qIcon.setText("");
				qType.setText("");
				}
		}

		public virtual void onUpdate(CATDialog iDialog, CATNotification iNotification, object iData)
		{
			if (_currentModify!=null && getValues()!=null)
				{
				_model.updateRow(getValues(),_currentModify);
				saveDatas(iDialog,iNotification,iData);
				}
		}

		public virtual void rowSelected(CATDialog iDialog, CATNotification iNotification, object iData)
		{
			onModify(iDialog,iNotification,iData);
			string[] qi_selectedKey = settings.getSelectedKeys();
			// A non-null empty selection matches neither this test nor onModify's, so the fields
			// and _currentModify stay as they were.
			if (qi_selectedKey==null || qi_selectedKey.Length>1)
				{
				qIcon.setText("");
				qType.setText("");
				_currentModify = null;
				}
		}

		public virtual void onModify(CATDialog iDialog, CATNotification iNotification, object iData)
		{
			string[] qi_selectedKey = settings.getSelectedKeys();
			if (qi_selectedKey!=null && qi_selectedKey.Length==1)
				{
				_currentModify = qi_selectedKey[0];
				qIcon.setText(_model.getCell(_currentModify,0));
				qType.setText(_model.getCell(_currentModify,1));
				}
		}

		public virtual string[] getValues()
		{
			string[] qi_result = null;
			// Example: icon "a" with an empty type gives null, so add and update do nothing with
			// it.
			if (qIcon.getText().Length>0 && qType.getText().Length>0)
				{
				qi_result = new string[2];
				qi_result[0] = qIcon.getText();
				qi_result[1] = qType.getText();
				}
			return qi_result;
		}
		public virtual void onAfterSubmit(CATDialog iDialog, CATNotification iNotification, object iData)
		{
			if (_trace.isTracing(1))
				_trace.traceText("IconSettingsCtrl.onAfterSubmit");
			IconsServices.reloadIconsTable(iDialog.getSession(),true);
			// Unregisters itself so the reload runs once per registration.
			_option.unRegisterToAfterSubmit("IconsSetting",this,"onAfterSubmit",null);
		}
	}
}
