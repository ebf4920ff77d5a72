namespace JalvoVan.Std.Foundation.Data.Relation
{
	using System;

	/// <summary>
	/// An item that belongs to a group.
	/// </summary>
	public interface IGroupItem
	{
		/// <summary>
		/// Tells which side of the relation holds the reference to this item.
		/// </summary>
		Direction Direction {get;}
		ItemType Type{get;}
		string Name{get;}
	}
}
