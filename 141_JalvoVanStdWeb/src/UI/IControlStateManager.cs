namespace JalvoVan.Std.Web.UI
{
	/// <summary>
	/// Summary description for IControlStateManager.
	/// </summary>
	public interface IControlStateManager
	{
		/// <summary>
		/// Whatever SaveState returns must be something LoadState takes back.
		/// </summary>
		object SaveState();
		void LoadState(object state);
		bool ClearSelectedItems { get;}
	}
}
