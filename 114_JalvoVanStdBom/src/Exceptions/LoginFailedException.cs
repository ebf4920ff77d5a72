namespace JalvoVan.Std.Bom.Exceptions
{
	/// <summary>
	/// Exception is thrown when a login has failed.
	/// </summary>
	public class LoginFailedException : BomException
	{
		#region Constructors
		/// <summary>
		/// Raised with a text message when a login fails.
		/// </summary>
		public LoginFailedException(string errorMessage) : base(errorMessage)
		{
			
		}

		#endregion
	}
}
