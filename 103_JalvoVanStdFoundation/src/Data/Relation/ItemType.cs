namespace JalvoVan.Std.Foundation.Data.Relation
{
	using System;

	/// <summary>
	/// Type of a group item.
	/// </summary>
	public enum ItemType{ClassName, ClassBehavior}
}
