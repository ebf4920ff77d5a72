/*
 * A BomException subtype built either from plain text or from a message id, with optional format
 * arguments.
 */
namespace JalvoVan.Std.Bom.Exceptions
{
	public class BomEditorLogicException : BomException
	{
	
		public BomEditorLogicException(string errorMessage) : base(errorMessage)
		{
		}

		public BomEditorLogicException(BomMessage messageId) : base(messageId )
		{
		}

		public BomEditorLogicException(BomMessage messageId, params object[] arguments )
			: base(messageId, arguments)
		{}

	}
}
