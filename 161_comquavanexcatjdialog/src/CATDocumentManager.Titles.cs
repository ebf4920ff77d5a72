namespace com.quavanex.catjdialog
{
	public partial class CATDocumentManager
	{
		/// <summary>The title of the accessible command of that name, or the name itself.</summary>
		public virtual string getCommandTitle(string iName)
		{
			for (java.util.Enumeration e = getAccessibleCommands(); e.hasMoreElements(); )
			{
				CATDialog command = (CATDialog)e.nextElement();
				if (command.getName() == iName)
					return getCommandTitle(command);
			}
			return iName;
		}
	}
}
