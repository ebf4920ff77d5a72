namespace JalvoVan.Std.Web.UI
{
	/// <summary>
	/// Definition of a wizard class
	/// </summary>
	public interface IWizard
	{
		/// <summary>
		/// A zero-based index is implied if it must stay below StateCount.
		/// </summary>
		int CurrentStateIndex {get;}
		int StateCount { get;}
	}
}
