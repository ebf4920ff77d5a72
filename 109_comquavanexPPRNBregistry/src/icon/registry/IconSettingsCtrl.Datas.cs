using java.util;
using com.quavanex.catjdialog;
using com.quavanex.PPRNBbase.icon;
using com.quavanex.PPRNBregistry.icon.registry.model;

namespace com.quavanex.PPRNBregistry.icon.registry
{
	public partial class IconSettingsCtrl
	{
		/// <summary>Fills the table with the icon of each type: the administrator's table, then the delivered ones.</summary>
		public virtual void onInit(CATDialog iDialog, CATNotification iNotification, object iData)
		{
			if (_option == null)
				_option = getParent() as CATOptionPanel;
			_type2icon = new Hashtable();
			_types = new Vector();
			IconsServices.initializeIconsList(getSession(), _type2icon, _types, true);
			_model = new IconsSettingsModel(settings, _type2icon, _types, "Icons");
			settings.setKeyModel(_model);
		}

		/// <summary>Back to the delivered tables alone.</summary>
		public virtual void onDefault(CATDialog iDialog, CATNotification iNotification, object iData)
		{
			Hashtable type2icon = new Hashtable();
			Vector types = new Vector();
			IconsServices.initializeIconsList(getSession(), type2icon, types, false);
			_model.setDatas(type2icon, types);
			saveDatas(iDialog, iNotification, iData);
		}

		/// <summary>Puts the rows in the setting IconsMTSettings.Icons; the icon table is reloaded once the panel is submitted.</summary>
		public virtual void saveDatas(CATDialog iDialog, CATNotification iNotification, object iData)
		{
			_option.getSetting().setString(getSettingsName(), "Icons", _model.getXMLDatas().ToString());
			_option.registerToAfterSubmit("IconsSetting", this, "onAfterSubmit", null);
		}
	}
}
