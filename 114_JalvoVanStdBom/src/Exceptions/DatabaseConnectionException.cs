namespace JalvoVan.Std.Bom.Exceptions
{
	/// <summary>
	/// Exception is thrown when the BOM Component recognizes a problem relating to database access (invalid
	/// connection string, database timeout etc.)
	/// </summary>
	public class DatabaseConnectionException : BomException
	{
		/// <summary>
		/// Raised for database access problems, identified by a message id.
		/// </summary>
		public DatabaseConnectionException(BomMessage messageId)
			: base(messageId)
		{
		}
	}
}
