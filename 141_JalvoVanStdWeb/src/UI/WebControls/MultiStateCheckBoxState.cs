namespace JalvoVan.Std.Web.UI.WebControls
{
	/// <summary>
	/// Defines the states of multistate check box
	/// 
	/// </summary>
	public enum MultiStateCheckBoxState
	{
		/// <summary>
		/// Checked is zero, so a default state is Checked rather than UnChecked.
		/// </summary>
		Checked			= 0,
		UnChecked		= 1,
		SemiChecked		= 2
	}
}
