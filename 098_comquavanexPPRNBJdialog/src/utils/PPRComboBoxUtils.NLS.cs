/*
 * Both overloads turn a list of NLS strings into the names translated for the current session and
 * pass them to the string-array fillComboBox overload, returning its result; the selection is
 * translated the same way before it is passed on.
 */
using com.quavanex.catjsystem;
using com.quavanex.catjdialog;
using com.quavanex.PPRNBbase.interfaces;

namespace com.quavanex.PPRNBJdialog.utils
{
	/// <summary>The NLS half: the box shows the names translated for the current session; the selection is given by internal name.</summary>
	public partial class PPRComboBoxUtils
	{
		public static int fillComboBox(CATComboBox cb, PPRNLSStringIF[] newList, string newSelection, bool changeSelection)
		{
			CATSession session = CATSession.getCurrentSession();
			string[] names = null;
			string selection = newSelection;
			if (newList != null)
			{
				names = new string[newList.Length];
				for (int i = 0; i < names.Length; i++)
				{
					names[i] = newList[i].getNLSName(session);
					// The comparison is ordinal and case-sensitive. A selection that matches no
					// internal name is passed on unchanged, and if several match, the last one's
					// translated name wins.
					if (newList[i].getInternalName() == newSelection)
						selection = names[i];
				}
			}
			return fillComboBox(cb, names, selection, changeSelection);
		}

		public static int fillComboBox(CATComboBox cb, PPRNLSStringArrayIF newList, string newSelection, bool changeSelection)
		{
			CATSession session = CATSession.getCurrentSession();
			string[] names = null;
			string selection = newSelection;
			if (newList != null)
			{
				names = new string[newList.getNameCount()];
				for (int i = 0; i < names.Length; i++)
				{
					names[i] = newList.getNLSName(session, i);
					if (newList.getInternalName(i) == newSelection)
						selection = names[i];
				}
			}
			return fillComboBox(cb, names, selection, changeSelection);
		}
	}
}
