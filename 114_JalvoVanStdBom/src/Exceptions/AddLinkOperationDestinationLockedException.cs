/*
 * A verifier exception that passes a message id and format arguments to BaseVerifierException.
 */
namespace JalvoVan.Std.Bom.Exceptions
{
	public class AddLinkOperationDestinationLockedException : BaseVerifierException
	{
		public AddLinkOperationDestinationLockedException(BomMessage messageId, params object[] arguments)
			: base(messageId, arguments)
		{
		}
	}
}
