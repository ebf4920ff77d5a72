namespace JalvoVan.Std.Foundation.Data
{
	/// <summary>
	/// Sort direction.
	/// </summary>
	public enum SortDirectionEnum{Ascending, Descending}
}
