namespace JalvoVan.Std.Web.UI.WebControls
{
	/// <summary>
	/// The interface provides access to nearby controls that need to be found in runtime time
	/// </summary>
	public interface INearByControlsProvider
	{
		/// <summary>
		/// Used to look up controls by ID at runtime instead of holding fixed references.
		/// </summary>
		System.Web.UI.Control GetControl(string ID);
	}
}
