/*
 * A verifier exception whose only constructor forwards a message id and format arguments to its
 * base.
 */
namespace JalvoVan.Std.Bom.Exceptions
{
	public class AddSpecificationLinkOperationDestinationLockedException : BaseVerifierException
	{
		public AddSpecificationLinkOperationDestinationLockedException(BomMessage messageId, params object[] arguments )
			: base(messageId, arguments)
		{
		}
	}
}
