/*
 * Supplies a flat toolbar of two commands, bt_Delete and bt_Default, both of which
 * IconSettingsCtrl.OnToolBarCommand handles. Labels come from the dialog's NLS key
 * "<command>.Title", falling back to the command ID; items have no icons, submenus or check state.
 */
using java.util;

using com.quavanex.catjdialog;

namespace com.quavanex.PPRNBregistry.icon.registry.toolbar
{
	public class IconsSettingsToolBar : CATMenuModel
	{
		private Vector lst_cmds = null;

		public IconsSettingsToolBar()
		{}

		virtual public string getItemIcon(string iCommandID, object iContext)
		{
			return null;
		}
		virtual public string getItemLabel(string iCommandID, object iContext)
		{
			if (iContext!=null && iContext is CATDialog)
				return((CATDialog)iContext).getNLS(iCommandID+".Title",iCommandID);
			return iCommandID;
		}
		virtual public Enumeration getItems(string iCommandID, object iContext)
		{
			// The command list is built on the first request and reused afterwards.
			if (lst_cmds==null)
				{
				lst_cmds = new Vector(3);
				lst_cmds.addElement("bt_Delete");
				lst_cmds.addElement("bt_Default");
				}
			return lst_cmds.elements();
		}
		virtual public bool isSubMenu(string iCommandID, object iContext)
		{
			return false;
		}
		virtual public bool isCheckBox(string iCommandID, object iContext)
		{
			return false;
		}
		virtual public bool isChecked(string iCommandID, object iContext)
		{
			return false;
		}
	}
}
