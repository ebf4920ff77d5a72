namespace JalvoVan.Std.Bom.Exceptions
{
	/// <summary>
	/// BOM exception that is thrown when the gropuing node specified (or resolved to)
	/// is null.
	/// </summary>
	public class NullGroupingNodeException : BomException
	{
		/// <summary>
		/// Raised when the grouping node given or resolved is null.
		/// </summary>
		public NullGroupingNodeException(BomMessage messageId)
			: base(messageId)
		{
		}
	}
}
