namespace JalvoVan.Std.Integration.Common
{
	/// <summary>
	/// This class encapsulates the information on a single menu item specifying the command that will be executed when the item is selected by the user, the text displayed in the menu item and the name of the item.
	/// </summary>
	public class MenuItem : IMenuItem
	{
		private string mniName;
		private string cmdName;
		private string cmdCaption;
		private bool isSubMenu;
		private long cmdType;
		/// <summary>
		/// Stores the arguments unchanged with no null or range checks, so empty names or captions
		/// pass through as given; no setters exist, so an item's values never change after
		/// construction.
		/// </summary>
		public MenuItem(string mniName, bool isSubMenu, string cmdName, string cmdCaption, long cmdType)
		{
			this.mniName = mniName;
			this.cmdType = cmdType;
			this.isSubMenu = isSubMenu;
			this.cmdCaption = cmdCaption;
			this.cmdName = cmdName;
		}
		public string MniName
		{
			get
			{
				return mniName;
			}
		}
		public string CmdName
		{
			get
			{
				return cmdName;
			}
		}
		public string CmdCaption
		{
			get
			{
				return cmdCaption;
			}
		}
		public bool IsSubMenu
		{
			get
			{
				return isSubMenu;
			}
		}
		/// <summary>
		/// Returned exactly as passed to the constructor.
		/// </summary>
		public long CmdType
		{
			get
			{
				return cmdType;
			}
		}
	}
}
