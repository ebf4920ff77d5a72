using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.VC.MetaInfo.Controls;

namespace JalvoVan.Std.VC.UI.Controls
{
	/// <summary>
	/// Represents the method that will handle when an object or an attribute is being 
	/// clicked from the ObjectGrid or when a profile card is enabled in a ObjectTree control.
	/// </summary>
	public delegate void ObjectClickEventHandler(
		object sender,
		ObjectDataEventArgs e);

	/// <summary>
	/// Represents the method that will handle when a new attribute row is created in the ObjectGrid.
	/// </summary>
	public delegate void ObjectGridRowCreatedEventHandler(
		object sender,
		ObjectGridRowCreatedEventArgs e);

	/// <summary>
	/// Represents the method that will handle the NodeCreated event in object tree.
	/// </summary>
	public delegate void NodeCreatedEventHandler(
		object sender,
		ObjectTreeNodeEventArgs e);

	/// <summary>
	/// Represents the method that will handle the ItemClick event 
	/// of a Tree Control.
	/// </summary>
	public delegate void ItemClickEventHandler(
		object sender,
		ItemEventArgs e);

	/// <summary>
	/// Represents the method that will handle the MenuItemsCreated event 
	/// of a Toolbar Control.
	/// </summary>
	public delegate void MenuItemsCreatedEventHandler(
		object sender,
		MenuItemsCreatedEventArgs e);

	/// <summary>
	/// Represents the method that will handle the RowCreating event 
	/// in table object definition.
	/// </summary>
	internal delegate void RowCreatingEventHandler(
		object sender,
		RowCreatingEventArgs e);

	/// <summary>
	/// The Group type of the group to load in the Group and Role query.
	/// </summary>
	internal enum ObjectGroupType
	{
		/// <summary>
		/// The Groups type.
		/// </summary>
		Group,

		/// <summary>
		/// The Roles type.
		/// </summary>
		Role,
	}
}
