namespace JalvoVan.Std.Bom.Exceptions
{
	/// <summary>
	/// Exception is thrown when an unsupported query condition is encountered.
	/// </summary>
	public class UnsupportedQueryConditionTypeException : BomException
	{
		/// <summary>
		/// Raised for a query condition type that is not supported.
		/// </summary>
		public UnsupportedQueryConditionTypeException(BomMessage messageId)
			: base(messageId)
		{
		}
	}
}
