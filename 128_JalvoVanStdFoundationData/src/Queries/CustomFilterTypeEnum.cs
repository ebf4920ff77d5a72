namespace JalvoVan.Std.Foundation.Data.Queries
{
	/// <summary>
	/// Predefined custom filter types
	/// </summary>
	public enum CustomFilterTypeEnum
	{
		/// <summary>
		/// No custom filter
		/// </summary>
		None = 0,
		/// <summary>
		/// Last public revision objects or folders
		/// </summary>
		FoldersOrLastPublicRevisionObjects = 1,
		/// <summary>
		/// Desktop objects with ability to control the system and personal filters
		/// </summary>
		DesktopObjects = 2
	}
}
