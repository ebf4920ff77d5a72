/*
 * A BomException subtype built only from a message id, without arguments.
 */
namespace JalvoVan.Std.Bom.Exceptions
{
	public class TreeViewDataExportException : BomException
	{
		public TreeViewDataExportException(BomMessage messageId) : base(messageId)
		{
		}
	}
}
