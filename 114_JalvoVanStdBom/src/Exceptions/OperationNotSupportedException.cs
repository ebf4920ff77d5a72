/*
 * A BomException subtype built only from a message id, without arguments.
 */
namespace JalvoVan.Std.Bom.Exceptions
{
	public class OperationNotSupportedException : BomException
	{
		public OperationNotSupportedException(BomMessage messageId) : base(messageId)
		{
		}
	}
}
