namespace JalvoVan.Std.Web.UI.WebControls.TreeGrid
{
	/// <summary>
	/// Summary description for ExpandBehavior.
	/// </summary>
	public enum ExpandBehavior : byte
	{
		/// <summary>
		/// Default is zero and is the value an unset relation gets.
		/// </summary>
		Default		= 0,
		Manual		= 1,
		Automatic	= 2
	}
}
