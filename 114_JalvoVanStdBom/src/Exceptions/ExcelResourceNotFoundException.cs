/*
 * A ResourceNotFoundException subtype built from a message id alone.
 */
namespace JalvoVan.Std.Bom.Exceptions
{
	public class ExcelResourceNotFoundException : ResourceNotFoundException
	{
		public ExcelResourceNotFoundException(BomMessage messageId)
			: base(messageId)
		{
		}
	}
}
