namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	/// <summary>
	/// Summary description for ILayoutManagerListener.
	/// </summary>
	public interface ILayoutManagerListener
	{
		#region Properties
		/// <summary>
		/// Handler the layout manager calls when preferences should be stored.
		/// </summary>
		StorePreferencesEventHandler StorePreferencesListener
		{
			get;
		}
		#endregion Properties
	}
}
