/*
 * A verifier exception whose only constructor forwards a message id and format arguments to
 * BaseVerifierException.
 */
namespace JalvoVan.Std.Bom.Exceptions
{
	public class UpdateAuthorizationProcessingNotAllowedException : BaseVerifierException
	{
		public UpdateAuthorizationProcessingNotAllowedException(BomMessage messageId, params object[] arguments )
			: base(messageId, arguments)
		{}
	}
}
