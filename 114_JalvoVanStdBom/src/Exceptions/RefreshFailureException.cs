namespace JalvoVan.Std.Bom.Exceptions
{
	/// <summary>
	/// Exception is thrown when the Refresh operation has failed (in bom component).
	/// </summary>
    public class RefreshFailureException : BomException
	{
		/// <summary>
		/// Raised when a refresh of the component fails.
		/// </summary>
		public RefreshFailureException(BomMessage messageId)
			: base(messageId)
		{
		}
	}
}
