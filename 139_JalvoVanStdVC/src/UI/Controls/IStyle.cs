namespace JalvoVan.Std.VC.UI.Controls
{
	/// <summary>
	/// Defines a common style properties for controls of JalvoVan.Std.VC.UI.Controls.
	/// </summary>
	public interface IStyle : ICommonStyle
	{
		/// <summary> Gets selected skin
		///
		/// </summary>
		string Skin
		{
			// The setter is declared alongside the getter, so the skin can be switched as well as
			// read.
			get;
			set;
		}
	}
}
