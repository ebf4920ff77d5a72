/*
 * A BomException subtype built only from a message id, without arguments.
 */
namespace JalvoVan.Std.Bom.Exceptions
{
	public class FunctionalityNotSupportedException : BomException
	{
		public FunctionalityNotSupportedException(BomMessage messageId)
			: base(messageId)
		{
		}
	}
}
