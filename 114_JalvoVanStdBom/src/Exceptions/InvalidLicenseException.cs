namespace JalvoVan.Std.Bom.Exceptions
{
	/// <summary>
	/// Exception is thrown when the application license to connect to the database is invalid.
	/// </summary>
	public class InvalidLicenseException : BomException
	{
		/// <summary>
		/// Raised when the license to connect is invalid, by message id.
		/// </summary>
		public InvalidLicenseException(BomMessage messageId)
			: base(messageId)
		{
		}
	}
}
