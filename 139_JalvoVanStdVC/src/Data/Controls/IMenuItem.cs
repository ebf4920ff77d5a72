using JalvoVan.Std.VC.MetaInfo.Controls;

namespace JalvoVan.Std.VC.Data.Controls
{
	/// <summary>
	/// A single menu command represent a smart menu command definition 
	/// </summary>
	public interface IMenuItem
	{
		string Text { get; set; }
		string ImageUrl { get; set; }
		string Name { get; set; }
		string Hint { get; set; }
		bool Enabled { get; set; }
		/// <summary>
		/// Ordering key among siblings; it is kept apart from the index in the collection.
		/// </summary>
		int Position { get; set; }
	    /// <summary>
	    /// When true the item runs CommandControl; otherwise it only groups the items in Children.
	    /// </summary>
	    bool IsCommand { get; set; }
        IControlInfo CommandControl { get; set; }
		IMenuItemCollection Children { get; }
	}
}
