using com.quavanex.PPRNBregistry.action.interfaces;

namespace com.quavanex.PPRNBregistry.action.defaultkit
{
	/// <summary>A custom action an adapter offers: its ID, label, submenu path, icon and whether it is enabled.</summary>
	public class ActionRep : ActionRepIF
	{
		private string _id, _alias, _path, _icon;
		private bool _enabled;

		public ActionRep(string iID, string iAlias, string iPath, string iIcon, bool iEnabled)
		{
			_id = iID;
			_alias = iAlias;
			_path = iPath;
			_icon = iIcon;
			_enabled = iEnabled;
		}

		public virtual string getID() { return _id; }
		public virtual string getAlias() { return _alias; }
		public virtual string getIcon() { return _icon; }
		public virtual string getPath() { return _path; }
		public virtual bool isEnabled() { return _enabled; }
	}
}
