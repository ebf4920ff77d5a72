namespace JalvoVan.Std.Bom.Exceptions
{
	/// <summary>
	/// Exception is thrown when the user does not have the permissions to perform delete on the 
	/// given BomItem.
	/// </summary>
	public class DeleteAuthorizationProcessingNotAllowedException : BaseVerifierException
	{
		/// <summary>
		/// Verifier error for a delete the user has no permission to perform.
		/// </summary>
		public DeleteAuthorizationProcessingNotAllowedException(BomMessage messageId, params object[] arguments)
			: base(messageId, arguments)
		{
		}
	}
}
