namespace JalvoVan.Std.Bom.Exceptions
{
	/// <summary>
	/// Exception is thrown when an invalid pattern encounterd.
	/// </summary>
	public class InvalidPatternException : BomException
	{
		/// <summary>
		/// Raised by MaskConvertor when quote marks are unbalanced.
		/// </summary>
		public InvalidPatternException(BomMessage messageId)
			: base(messageId)
		{
		}
	}
}
