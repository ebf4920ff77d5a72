namespace JalvoVan.Std.Foundation
{
	/// <summary>
	/// User preferences stored as key/value pairs.
	/// </summary>
	public interface IPreferences
	{
		/// <summary>
		/// Values are untyped objects; callers cast to the type they stored.
		/// </summary>
		object this[string key]{get;set;}
		void SaveChanges();
		void RollbackChanges();
	}
}
