/*
 * A verifier exception whose only constructor forwards a message id and format arguments to its
 * base.
 */
namespace JalvoVan.Std.Bom.Exceptions
{
	public class DeleteLinkOperationDestinationLockedException : BaseVerifierException
	{

		public DeleteLinkOperationDestinationLockedException(BomMessage messageId, params object[] arguments)
			: base(messageId, arguments)
		{
		}

	}
}
