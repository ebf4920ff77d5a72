namespace JalvoVan.Std.VC.UI.Controls
{
	/// <summary>
	/// Defines a common style properties for controls of JalvoVan.Std.VC.UI.Controls.
	/// </summary>
	public interface ITreeStyle : IStyle
	{
		/// <summary> Gets or sets whether or not the tree should show
		/// lines between nodes.
		///
		/// </summary>
		bool ShowLines
		{
			// Adds a tree-only setting on top of the skin and common style of IStyle.
			get;
			set;
		}
	}
}
