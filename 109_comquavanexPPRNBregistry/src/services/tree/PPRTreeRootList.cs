using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;

namespace com.quavanex.PPRNBregistry.services.tree
{
	/// <summary>
	/// The roots of a navigation tree added by settings: the values RootList.0, RootList.1, ... of the
	/// setting repository of the tree, appended to the list when not already in it.
	/// </summary>
	public class PPRTreeRootList
	{
		public static void loadTreeRootList(CATEnvironment iEnv, string iRepository, string iUser, java.util.Vector ioRootList)
		{
			CATSetting setting = new CATSetting(iEnv, false);
			for (int i = 0; ; i++)
			{
				string root = setting.getString(iRepository, "RootList." + i, null);
				if (root == null)
					return;
				if (!ioRootList.contains(root))
					ioRootList.addElement(root);
			}
		}
	}
}
