/*
 * A BomException subtype built only from a message id, without arguments.
 */
namespace JalvoVan.Std.Bom.Exceptions
{
	public class NodeTypeNotSupportedException : BomException
	{
		public NodeTypeNotSupportedException(BomMessage messageId)
			: base(messageId)
		{
		}
	}
}
